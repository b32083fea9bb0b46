DELETE FROM PermessiLoginTipi WHERE IdTipoLogin = @IdTipoLogin
