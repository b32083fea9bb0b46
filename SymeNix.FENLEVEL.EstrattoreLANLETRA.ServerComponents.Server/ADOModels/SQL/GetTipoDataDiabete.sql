-- The latest diabetes type and the date it was recorded.
SELECT TOP 1 TipoDiabete, Data AS DataDiabete FROM AnamnesiDiabetologica WHERE IdAna = @IdAna ORDER BY Data DESC
