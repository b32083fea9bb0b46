SELECT Tecnologia, DataInizio, DataFine FROM UsoTecnologie WHERE IdAna = :IdAna ORDER BY DataInizio
