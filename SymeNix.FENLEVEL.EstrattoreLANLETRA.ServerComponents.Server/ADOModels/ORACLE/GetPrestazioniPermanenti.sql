SELECT spd.Data, spd.Valore, p.IdPrest AS IdCodice, p.CodiceLANLETRA
FROM SchedePrestazioniDati spd
INNER JOIN Prestazioni p ON p.IdPrest = spd.IdPrest
WHERE spd.IdAna = :IdAna AND p.CodiceLANLETRA IS NOT NULL
ORDER BY spd.Data
