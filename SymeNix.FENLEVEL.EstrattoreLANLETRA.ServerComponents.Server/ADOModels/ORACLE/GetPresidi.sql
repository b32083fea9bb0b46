SELECT d.Data, p.IdProdotto, p.Codice, p.CodiceATC, p.Descrizione, p.Confezione, pd.Quantita, pd.Unita, pd.IdPeriodo
FROM PresidiDiabeteDati pd
INNER JOIN FarmaciDatiDescr d ON d.IdAna = pd.IdAna AND d.IdPrescr = pd.IdPrescr
INNER JOIN PresidiDiabete p ON p.IdProdotto = pd.IdProdotto
WHERE pd.IdAna = :IdAna AND (:DataDa IS NULL OR d.Data >= :DataDa) AND (:DataA IS NULL OR d.Data <= :DataA)
ORDER BY d.Data
