SELECT scd.IdCodice, scd.Data, scd.Risultato, scd.Valore, NVL(scd.RicoveroOspedaliero, 0) AS RicoveroOspedaliero,
       scd.DataInizio, sc.CodiceLANLETRA, sc.CodiceICD9CM, sc.Descrizione
FROM SchedeCodificheDati scd
INNER JOIN SchedeCodifiche sc ON sc.IdCodice = scd.IdCodice
WHERE scd.IdAna = :IdAna AND sc.CodiceICD9CM IS NOT NULL AND (:DataDa IS NULL OR scd.Data >= :DataDa) AND (:DataA IS NULL OR scd.Data <= :DataA)
ORDER BY scd.Data
