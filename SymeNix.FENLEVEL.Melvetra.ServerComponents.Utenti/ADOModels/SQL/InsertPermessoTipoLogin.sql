INSERT INTO PermessiLoginTipi (IdTipoLogin, IdPo, IdScheda, Lettura, Inserimento, Modifica, Eliminazione)
VALUES (@IdTipoLogin, @IdPo, @IdScheda, @Lettura, @Inserimento, @Modifica, @Eliminazione)
