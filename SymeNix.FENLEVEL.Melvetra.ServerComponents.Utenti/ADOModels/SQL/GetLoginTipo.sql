SELECT lt.IdTipoLogin, lt.Descrizione, lt.IdCentro, lt.IdLoginInput, lt.DataInput FROM LoginTipi lt WHERE lt.IdTipoLogin = @IdTipoLogin
