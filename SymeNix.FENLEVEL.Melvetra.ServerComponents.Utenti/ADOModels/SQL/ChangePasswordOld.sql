UPDATE Login SET Password = @Password, Password2 = 'N', DataPassword = @DataPassword WHERE IdLogin = @IdLogin
