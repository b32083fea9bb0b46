SELECT l.IdLogin, l.Login, o.Cognome, o.Nome, TRIM(o.Cognome || ' ' || o.Nome) AS Nominativo, o.CodFiscale, o.Codice
FROM Login l
LEFT JOIN Operatori o ON o.IdOper = l.IdOper
ORDER BY l.IdLogin
