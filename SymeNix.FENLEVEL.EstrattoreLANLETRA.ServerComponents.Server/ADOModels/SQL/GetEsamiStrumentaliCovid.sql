SELECT spd.IdAna, p.IdPrest, p.Descrizione, p.Codice, spd.Data
FROM SchedePrestazioniDati spd
INNER JOIN Prestazioni p ON p.IdPrest = spd.IdPrest
WHERE spd.IdAna = @IdAna AND ISNULL(p.Covid, 0) = 1 AND (@DataDa IS NULL OR spd.Data >= @DataDa) AND (@DataA IS NULL OR spd.Data <= @DataA)
ORDER BY spd.Data
