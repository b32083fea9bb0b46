SELECT scd.Data, scd.IdCodice, sc.CodiceICD9CM
FROM SchedeCodificheDati scd
INNER JOIN SchedeCodifiche sc ON sc.IdCodice = scd.IdCodice
WHERE scd.IdAna = :IdAna AND NVL(sc.Covid, 0) = 1 AND (:DataDa IS NULL OR scd.Data >= :DataDa) AND (:DataA IS NULL OR scd.Data <= :DataA)
ORDER BY scd.Data
