SELECT d.Data, fd.IdFarm, f.CodiceATC, f.Codice
FROM FarmaciDati fd
INNER JOIN FarmaciDatiDescr d ON d.IdAna = fd.IdAna AND d.IdPrescr = fd.IdPrescr
INNER JOIN Farmaci f ON f.IdFarm = fd.IdFarm
WHERE fd.IdAna = :IdAna AND f.CodiceATC IS NOT NULL AND (:DataDa IS NULL OR d.Data >= :DataDa) AND (:DataA IS NULL OR d.Data <= :DataA)
ORDER BY d.Data
