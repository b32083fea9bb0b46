SELECT p.IdLogin, p.IdPo, p.IdScheda, p.Lettura, p.Inserimento, p.Modifica, p.Eliminazione
FROM PermessiLogin p
INNER JOIN Login l ON l.IdLogin = p.IdLogin AND l.IdCentroDefault = p.IdCentro
WHERE p.IdLogin = :IdLogin
