UPDATE Login SET DataUltimoAccesso = :DataUltimoAccesso WHERE IdLogin = :IdLogin
