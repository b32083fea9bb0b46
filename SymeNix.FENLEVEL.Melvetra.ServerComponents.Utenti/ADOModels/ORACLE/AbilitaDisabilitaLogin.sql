UPDATE Login SET Disabilitato = :Disabilitato WHERE IdLogin = :IdLogin
