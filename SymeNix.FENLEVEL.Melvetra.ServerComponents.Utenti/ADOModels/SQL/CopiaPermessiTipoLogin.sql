INSERT INTO PermessiLogin (IdLogin, IdCentro, IdPo, IdScheda, Lettura, Inserimento, Modifica, Eliminazione)
SELECT @IdLogin, @IdCentro, p.IdPo, p.IdScheda, p.Lettura, p.Inserimento, p.Modifica, p.Eliminazione
FROM PermessiLoginTipi p
WHERE p.IdTipoLogin = @IdTipoLogin
