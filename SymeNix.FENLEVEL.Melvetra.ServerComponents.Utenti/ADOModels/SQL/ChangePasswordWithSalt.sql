UPDATE Login SET Password = @Password, Salt = @Salt, Password2 = 'N', DataPassword = @DataPassword WHERE IdLogin = @IdLogin
