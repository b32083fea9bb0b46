SELECT l.IdLogin, l.Login, l.Salt, l.DataPassword, l.IdOper, l.IdCentroDefault AS IdCentro, l.IdLoginInput, l.DataInput
FROM Login l
WHERE l.IdLogin = @IdLogin
