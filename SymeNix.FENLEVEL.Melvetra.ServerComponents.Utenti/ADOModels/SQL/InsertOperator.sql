INSERT INTO Operatori (IdOper, Cognome, Nome, CodFiscale, Codice, CodiceEMPAM, Indirizzo, Localita, Telefono, Cellulare, Email,
       IdRapporto, IdReparto, IdLoginInput, DataInput)
VALUES (@IdOper, @Cognome, @Nome, @CodFiscale, @Codice, @CodiceEMPAM, @Indirizzo, @Localita, @Telefono, @Cellulare, @Email,
       @IdRapporto, @IdReparto, @IdLoginInput, @DataInput)
