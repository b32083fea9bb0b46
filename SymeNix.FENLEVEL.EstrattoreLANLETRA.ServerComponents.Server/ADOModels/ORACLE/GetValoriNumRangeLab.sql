-- The ranges of the centre's default lab; {0} is the list of the IdValore parameters.
SELECT r.IdValore, r.IdLab, r.RangeMin, r.RangeMax, c.IdLabDefault
FROM ValoriNumRangeLab r
INNER JOIN Centri c ON c.IdLabDefault = r.IdLab
WHERE c.IdCentro = :IdCentro AND r.IdValore IN ({0})
