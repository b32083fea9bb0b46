SELECT Data, TipoDiabete FROM AnamnesiDiabetologica WHERE IdAna = :IdAna AND TipoDiabete IS NOT NULL ORDER BY Data
