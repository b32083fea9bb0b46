-- Lab values whose test has a LANLETRA code.
SELECT v.Data, v.Valore, v.RangeMin, v.RangeMax, n.CodiceLANLETRA
FROM ValoriNumDati v
INNER JOIN ValoriNum n ON n.IdValore = v.IdValore
WHERE v.IdAna = :IdAna AND n.CodiceLANLETRA IS NOT NULL AND v.Valore IS NOT NULL AND (:DataDa IS NULL OR v.Data >= :DataDa) AND (:DataA IS NULL OR v.Data <= :DataA)
ORDER BY v.Data
