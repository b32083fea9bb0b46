SELECT t.TipoDiabete FROM (SELECT TipoDiabete FROM AnamnesiDiabetologica WHERE IdAna = :IdAna ORDER BY Data DESC) t WHERE ROWNUM = 1
