SELECT CodiceLANLETRA FROM Centri WHERE IdCentro = :IdCentro
