SELECT d.Data, fdd.IdFarm, fdd.IdFarm AS IdFarmaco, fd.TipoIns, t.codATC, t.codATC AS CodiceATC, fdd.Valore,
       fdd.IdPasto, fdd.PosologiaFarmaco, fd.CodFarmaco, ISNULL(fdd.FrequenzaAssunzione, -1) AS FrequenzaAssunzione
FROM FarmaciDiabeteDati fdd
INNER JOIN FarmaciDatiDescr d ON d.IdAna = fdd.IdAna AND d.IdPrescr = fdd.IdPrescr
INNER JOIN FarmaciDiabete fd ON fd.IdFarm = fdd.IdFarm
LEFT JOIN FarmaciDiabeteTipi t ON t.TipoIns = fd.TipoIns
WHERE fdd.IdAna = @IdAna AND (@DataDa IS NULL OR d.Data >= @DataDa) AND (@DataA IS NULL OR d.Data <= @DataA)
ORDER BY d.Data, fdd.IdFarm, fdd.IdPasto
