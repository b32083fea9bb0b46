SELECT l.IdLogin, l.Login, l.Password, l.Password2, l.Salt, l.DataPassword, l.IdTipoLogin, l.IdCentroDefault,
       l.Note, l.EventiAbilitati, o.Cognome, o.Nome, TRIM(o.Cognome || ' ' || o.Nome) AS Nominativo,
       o.CodFiscale, o.Codice, lc.IdCentro, lc.Amministratore, lc.AmmDisCreaUtenti, lc.IdPermessiUtente,
       c.Descrizione AS DescrizioneCentro, c.CodiceISP AS CodiceISPCentro, c.CodiceLANLETRA AS CodiceLANLETRACentro,
       CASE WHEN NVL(l.Disabilitato, 0) <> 0 OR NVL(lc.Disabilitato, 0) <> 0 THEN 1 ELSE 0 END AS Disabilitato
FROM Login l
LEFT JOIN Operatori o ON o.IdOper = l.IdOper
LEFT JOIN LoginCentri lc ON lc.IdLogin = l.IdLogin AND lc.IdCentro = :IdCentro
LEFT JOIN Centri c ON c.IdCentro = lc.IdCentro
WHERE UPPER(l.Login) = UPPER(:Login)
