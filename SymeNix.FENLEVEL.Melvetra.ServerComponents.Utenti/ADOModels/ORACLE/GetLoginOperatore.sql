SELECT l.IdLogin, l.Login, l.Salt, l.IdOper, l.IdTipoLogin, l.IdCentroDefault AS IdCentro, l.Disabilitato,
       o.Cognome, o.Nome, o.CodFiscale, o.Codice, o.Email, o.Telefono, o.IdReparto,
       lc.Amministratore, lc.AmmDisCreaUtenti, lc.IdPermessiUtente
FROM Login l
LEFT JOIN Operatori o ON o.IdOper = l.IdOper
LEFT JOIN LoginCentri lc ON lc.IdLogin = l.IdLogin AND lc.IdCentro = l.IdCentroDefault
WHERE l.IdLogin = :IdLogin
