UPDATE Centri SET CodiceLANLETRA = :CodiceLANLETRA WHERE IdCentro = :IdCentro
