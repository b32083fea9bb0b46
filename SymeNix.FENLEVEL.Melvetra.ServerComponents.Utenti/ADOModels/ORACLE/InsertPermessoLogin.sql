INSERT INTO PermessiLogin (IdLogin, IdCentro, IdPo, IdScheda, Lettura, Inserimento, Modifica, Eliminazione)
VALUES (:IdLogin, :IdCentro, :IdPo, :IdScheda, :Lettura, :Inserimento, :Modifica, :Eliminazione)
