INSERT INTO LoginTipi (IdTipoLogin, Descrizione, IdCentro, IdLoginInput, DataInput)
VALUES (@IdTipoLogin, @Descrizione, @IdCentro, @IdLoginInput, @DataInput)
