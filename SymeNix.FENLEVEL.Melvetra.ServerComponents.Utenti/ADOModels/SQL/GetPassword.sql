SELECT l.Password, l.Password2 FROM Login l WHERE l.IdLogin = @IdLogin
