-- Ankle (-1327) and arm (-1326) pressures measured on the same day.
SELECT v1.Data, v1.Valore, v1.RangeMin, v1.RangeMax, v2.Valore AS Valore2, v2.RangeMin AS RangeMin2, v2.RangeMax AS RangeMax2
FROM ValoriNumDati v1
INNER JOIN ValoriNumDati v2 ON v2.IdAna = v1.IdAna AND v2.Data = v1.Data AND v2.IdValore = -1326
WHERE v1.IdAna = @IdAna AND v1.IdValore = -1327 AND (@DataDa IS NULL OR v1.Data >= @DataDa) AND (@DataA IS NULL OR v1.Data <= @DataA)
ORDER BY v1.Data
