INSERT INTO Login (IdLogin, Login, Password, Password2, Salt, DataPassword, IdOper, IdTipoLogin, IdCentroDefault, Disabilitato,
       IdLoginInput, DataInput)
VALUES (:IdLogin, :Login, :Password, 'N', :Salt, NULL, :IdOper, :IdTipoLogin, :IdCentroDefault, :Disabilitato,
       :IdLoginInput, :DataInput)
