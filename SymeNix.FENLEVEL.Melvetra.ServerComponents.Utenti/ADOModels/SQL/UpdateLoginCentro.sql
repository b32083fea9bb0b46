UPDATE LoginCentri SET Amministratore = @Amministratore, AmmDisCreaUtenti = @AmmDisCreaUtenti, IdPermessiUtente = @IdPermessiUtente,
       IdLoginInput = @IdLoginInput, DataInput = @DataInput
WHERE IdLogin = @IdLogin AND IdCentro = @IdCentro
