UPDATE Operatori SET Cognome = :Cognome, Nome = :Nome, CodFiscale = :CodFiscale, Codice = :Codice, CodiceEMPAM = :CodiceEMPAM,
       Indirizzo = :Indirizzo, Localita = :Localita, Telefono = :Telefono, Cellulare = :Cellulare, Email = :Email,
       IdRapporto = :IdRapporto, IdReparto = :IdReparto
WHERE IdOper = :IdOper
