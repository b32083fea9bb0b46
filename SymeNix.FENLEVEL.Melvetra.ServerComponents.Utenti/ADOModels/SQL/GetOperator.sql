SELECT o.IdOper, o.Cognome, o.Nome, o.CodFiscale, o.Codice, o.CodiceEMPAM, o.Indirizzo, o.Localita, o.Telefono,
       o.Cellulare, o.Email, o.IdRapporto, o.IdReparto, o.IdLoginInput, o.DataInput
FROM Operatori o
WHERE o.IdOper = @IdOper
