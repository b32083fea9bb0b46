UPDATE Login SET Password2 = @Password2, DataPassword = @DataPassword WHERE IdLogin = @IdLogin
