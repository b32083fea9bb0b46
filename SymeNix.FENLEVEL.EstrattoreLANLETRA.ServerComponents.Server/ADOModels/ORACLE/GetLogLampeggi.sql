SELECT * FROM LogLampeggi WHERE IdAna = :IdAna ORDER BY Data
