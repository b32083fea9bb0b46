-- The latest diabetes type and the date it was recorded.
SELECT t.TipoDiabete, t.DataDiabete
FROM (SELECT TipoDiabete, Data AS DataDiabete FROM AnamnesiDiabetologica WHERE IdAna = :IdAna ORDER BY Data DESC) t
WHERE ROWNUM = 1
