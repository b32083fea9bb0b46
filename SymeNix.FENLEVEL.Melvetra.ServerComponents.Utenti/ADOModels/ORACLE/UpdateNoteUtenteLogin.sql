UPDATE Login SET Note = :Note WHERE IdLogin = :IdLogin
