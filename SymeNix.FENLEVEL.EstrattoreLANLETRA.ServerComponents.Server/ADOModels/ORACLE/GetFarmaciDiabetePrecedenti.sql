-- The diabetes drugs of the prescription before IdPrescr.
SELECT d.Data, fdd.IdFarm, fdd.IdFarm AS IdFarmaco, fd.TipoIns, t.codATC, t.codATC AS CodiceATC, fdd.Valore,
       fdd.IdPasto, fdd.PosologiaFarmaco, fd.CodFarmaco, NVL(fdd.FrequenzaAssunzione, -1) AS FrequenzaAssunzione
FROM FarmaciDiabeteDati fdd
INNER JOIN FarmaciDatiDescr d ON d.IdAna = fdd.IdAna AND d.IdPrescr = fdd.IdPrescr
INNER JOIN FarmaciDiabete fd ON fd.IdFarm = fdd.IdFarm
LEFT JOIN FarmaciDiabeteTipi t ON t.TipoIns = fd.TipoIns
WHERE fdd.IdAna = :IdAna AND fdd.IdPrescr = (SELECT MAX(p.IdPrescr) FROM FarmaciDatiDescr p WHERE p.IdAna = :IdAna AND p.IdPrescr < :IdPrescr)
ORDER BY fdd.IdFarm, fdd.IdPasto
