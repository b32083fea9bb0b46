SELECT d.Data, fd.IdFarm, fd.IdFarm AS IdFarmaco, f.CodiceATC, fd.Valore, ISNULL(fd.IdPasto, 0) AS IdPasto,
       fd.PosologiaFarmaco, f.Codice AS CodFarmaco, ISNULL(fd.FrequenzaAssunzione, -1) AS FrequenzaAssunzione,
       ISNULL(fd.FrequenzaVolte, -1) AS FrequenzaVolte, ISNULL(fd.Continuativo, -1) AS Continuativo
FROM FarmaciDati fd
INNER JOIN FarmaciDatiDescr d ON d.IdAna = fd.IdAna AND d.IdPrescr = fd.IdPrescr
INNER JOIN Farmaci f ON f.IdFarm = fd.IdFarm
WHERE fd.IdAna = @IdAna AND f.CodiceATC IS NOT NULL AND (@DataDa IS NULL OR d.Data >= @DataDa) AND (@DataA IS NULL OR d.Data <= @DataA)
ORDER BY d.Data, fd.IdFarm
