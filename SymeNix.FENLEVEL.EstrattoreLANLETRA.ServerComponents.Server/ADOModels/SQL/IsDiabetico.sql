SELECT TOP 1 TipoDiabete FROM AnamnesiDiabetologica WHERE IdAna = @IdAna ORDER BY Data DESC
