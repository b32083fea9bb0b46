SELECT lt.IdTipoLogin, lt.Descrizione, lt.IdCentro, c.Descrizione AS DescrizioneCentro
FROM LoginTipi lt
LEFT JOIN Centri c ON c.IdCentro = lt.IdCentro
WHERE (:Descrizione IS NULL OR UPPER(lt.Descrizione) LIKE '%' || UPPER(:Descrizione) || '%')
  AND (:IdCentro IS NULL OR lt.IdCentro IS NULL OR lt.IdCentro = :IdCentro
       OR EXISTS (SELECT 1 FROM LoginTipiCentri ltc WHERE ltc.IdTipoLogin = lt.IdTipoLogin AND ltc.IdCentro = :IdCentro))
ORDER BY lt.Descrizione
