-- The date of the last prescription made by the end of the period.
SELECT MAX(Data) FROM FarmaciDatiDescr WHERE IdAna = @IdAna AND (@DataA IS NULL OR Data <= @DataA)
