SELECT l.IdLogin, l.IdOper, l.Login, o.Cognome, o.Nome, LTRIM(RTRIM(CONCAT(o.Cognome, ' ', o.Nome))) AS Nominativo,
       lc.IdCentro, c.Descrizione AS DescrizioneCentro, lc.Amministratore, lc.AmmDisCreaUtenti, lc.IdPermessiUtente,
       CASE WHEN ISNULL(l.Disabilitato, 0) <> 0 OR ISNULL(lc.Disabilitato, 0) <> 0 THEN 1 ELSE 0 END AS Disabilitato,
       l.IdTipoLogin, lt.Descrizione AS DescrizioneTipoLogin
FROM Login l
LEFT JOIN Operatori o ON o.IdOper = l.IdOper
LEFT JOIN LoginCentri lc ON lc.IdLogin = l.IdLogin
LEFT JOIN Centri c ON c.IdCentro = lc.IdCentro
LEFT JOIN LoginTipi lt ON lt.IdTipoLogin = l.IdTipoLogin
WHERE (@Login IS NULL OR UPPER(l.Login) LIKE '%' + UPPER(@Login) + '%')
  AND (@IdReparto IS NULL OR o.IdReparto = @IdReparto)
  AND (@TipoLogin IS NULL OR l.IdTipoLogin = @TipoLogin)
  AND (@Amministratore IS NULL OR ISNULL(lc.Amministratore, 0) = @Amministratore)
  AND (@Disabilitato IS NULL OR (CASE WHEN ISNULL(l.Disabilitato, 0) <> 0 OR ISNULL(lc.Disabilitato, 0) <> 0 THEN 1 ELSE 0 END) = @Disabilitato)
ORDER BY l.Login, c.Descrizione
