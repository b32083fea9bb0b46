UPDATE Login SET Login = @Login, Password = ISNULL(@Password2, Password), Salt = ISNULL(@Salt, Salt),
       Password2 = CASE WHEN @Password2 IS NULL THEN Password2 ELSE 'N' END,
       DataPassword = @DataPassword, UtenteLDAP = @UtenteLDAP, IdLoginInput = @IdLoginInput, DataInput = @DataInput
WHERE IdLogin = @IdLogin
  AND NOT EXISTS (SELECT 1 FROM (SELECT IdLogin, Login FROM Login) x WHERE UPPER(x.Login) = UPPER(@Login) AND x.IdLogin <> @IdLogin)
