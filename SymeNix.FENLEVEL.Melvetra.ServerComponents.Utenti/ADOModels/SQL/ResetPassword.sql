UPDATE Login SET Password = @Password, Salt = @Salt, Password2 = 'N', DataPassword = NULL WHERE IdLogin = @IdLogin
