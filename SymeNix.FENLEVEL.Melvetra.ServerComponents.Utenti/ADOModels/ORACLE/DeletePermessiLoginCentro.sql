DELETE FROM PermessiLogin WHERE IdLogin = :IdLogin AND IdCentro = :IdCentro
