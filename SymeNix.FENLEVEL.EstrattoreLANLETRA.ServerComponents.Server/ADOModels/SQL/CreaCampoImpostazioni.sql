ALTER TABLE Impostazioni ADD {0} INT
