-- The other drugs of the prescription before IdPrescr.
SELECT d.Data, fd.IdFarm, fd.IdFarm AS IdFarmaco, f.CodiceATC, fd.Valore, NVL(fd.IdPasto, 0) AS IdPasto,
       fd.PosologiaFarmaco, f.Codice AS CodFarmaco, NVL(fd.FrequenzaAssunzione, -1) AS FrequenzaAssunzione,
       NVL(fd.FrequenzaVolte, -1) AS FrequenzaVolte, NVL(fd.Continuativo, -1) AS Continuativo
FROM FarmaciDati fd
INNER JOIN FarmaciDatiDescr d ON d.IdAna = fd.IdAna AND d.IdPrescr = fd.IdPrescr
INNER JOIN Farmaci f ON f.IdFarm = fd.IdFarm
WHERE fd.IdAna = :IdAna AND f.CodiceATC IS NOT NULL AND fd.IdPrescr = (SELECT MAX(p.IdPrescr) FROM FarmaciDatiDescr p WHERE p.IdAna = :IdAna AND p.IdPrescr < :IdPrescr)
ORDER BY fd.IdFarm
