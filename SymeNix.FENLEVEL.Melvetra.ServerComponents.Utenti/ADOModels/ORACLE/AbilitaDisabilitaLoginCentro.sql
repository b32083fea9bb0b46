UPDATE LoginCentri SET Disabilitato = :Disabilitato WHERE IdLogin = :IdLogin AND IdCentro = :IdCentro
