DELETE FROM LoginTipiCentri WHERE IdTipoLogin = :IdTipoLogin
