UPDATE LoginTipi SET Descrizione = @Descrizione, IdCentro = @IdCentro, IdLoginInput = @IdLoginInput, DataInput = @DataInput
WHERE IdTipoLogin = @IdTipoLogin
