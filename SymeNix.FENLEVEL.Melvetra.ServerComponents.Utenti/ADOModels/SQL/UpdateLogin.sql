UPDATE Login SET Login = @Login, IdTipoLogin = @IdTipoLogin, IdCentroDefault = @IdCentroDefault,
       IdLoginInput = @IdLoginInput, DataInput = @DataInput
WHERE IdLogin = @IdLogin
