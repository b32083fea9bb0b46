SELECT ltc.IdTipoLogin, ltc.IdCentro, c.Descrizione AS DescrizioneCentro
FROM LoginTipiCentri ltc
LEFT JOIN Centri c ON c.IdCentro = ltc.IdCentro
WHERE ltc.IdTipoLogin = :IdTipoLogin
ORDER BY ltc.IdCentro
