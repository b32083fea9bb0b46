SELECT * FROM StoricoRisultatiAI WHERE IdAna = :IdAna ORDER BY Data
