INSERT INTO LoginTipiCentri (IdTipoLogin, IdCentro) VALUES (:IdTipoLogin, :IdCentro)
