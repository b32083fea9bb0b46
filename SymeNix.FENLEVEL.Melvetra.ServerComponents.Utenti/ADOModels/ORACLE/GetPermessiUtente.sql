SELECT p.IdLogin, p.IdCentro, p.IdPo, p.IdScheda, p.Lettura, p.Inserimento, p.Modifica, p.Eliminazione
FROM PermessiLogin p
WHERE p.IdLogin = :IdLogin AND p.IdCentro = :IdCentro
