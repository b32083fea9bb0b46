SELECT lc.IdLogin, lc.IdCentro, lc.Amministratore, lc.Disabilitato, lc.AmmDisCreaUtenti, lc.IdPermessiUtente,
       c.Descrizione AS DescrCentro, lt.Descrizione AS DescrLoginTipoPermesso, lc.IdLoginInput, lc.DataInput
FROM LoginCentri lc
LEFT JOIN Centri c ON c.IdCentro = lc.IdCentro
LEFT JOIN LoginTipi lt ON lt.IdTipoLogin = lc.IdPermessiUtente
WHERE lc.IdLogin = :IdLogin
ORDER BY c.Descrizione
