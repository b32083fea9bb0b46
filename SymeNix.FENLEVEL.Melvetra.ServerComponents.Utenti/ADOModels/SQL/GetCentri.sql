SELECT c.IdCentro, c.Descrizione, c.ShowPinCodeLogin, c.CodiceLANLETRA, c.IsDiabetologia
FROM Centri c
ORDER BY c.Descrizione
