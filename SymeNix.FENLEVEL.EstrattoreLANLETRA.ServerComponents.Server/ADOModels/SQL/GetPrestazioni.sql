SELECT spd.Data, spd.Valore, p.IdPrest AS IdCodice, p.CodiceLANLETRA
FROM SchedePrestazioniDati spd
INNER JOIN Prestazioni p ON p.IdPrest = spd.IdPrest
WHERE spd.IdAna = @IdAna AND p.CodiceLANLETRA IS NOT NULL AND (@DataDa IS NULL OR spd.Data >= @DataDa) AND (@DataA IS NULL OR spd.Data <= @DataA)
ORDER BY spd.Data
