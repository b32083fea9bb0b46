SELECT * FROM AutocontrolloOrariPasti WHERE IdAna = :IdAna ORDER BY Data
