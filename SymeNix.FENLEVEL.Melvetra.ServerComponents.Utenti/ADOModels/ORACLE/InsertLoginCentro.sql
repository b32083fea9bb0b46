INSERT INTO LoginCentri (IdLogin, IdCentro, Amministratore, Disabilitato, AmmDisCreaUtenti, IdPermessiUtente, IdLoginInput, DataInput)
VALUES (:IdLogin, :IdCentro, :Amministratore, :Disabilitato, :AmmDisCreaUtenti, :IdPermessiUtente, :IdLoginInput, :DataInput)
