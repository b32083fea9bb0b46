SELECT IdPrescr, IdAna, Data, ISNULL(Dieta, 0) AS Dieta, ISNULL(Microinfusori, 0) AS Microinfusori
FROM FarmaciDatiDescr
WHERE IdAna = @IdAna AND (@DataDa IS NULL OR Data >= @DataDa) AND (@DataA IS NULL OR Data <= @DataA)
ORDER BY Data
