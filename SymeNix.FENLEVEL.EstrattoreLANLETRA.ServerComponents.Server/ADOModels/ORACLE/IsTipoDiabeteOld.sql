-- -1 = the centre still codes the diabetes type with the old table (0-21).
SELECT NVL(MAX(TipoDiabeteOld), 0) FROM Impostazioni
