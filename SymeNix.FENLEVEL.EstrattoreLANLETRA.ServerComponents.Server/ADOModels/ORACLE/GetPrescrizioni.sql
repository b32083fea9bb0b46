SELECT IdPrescr, IdAna, Data, NVL(Dieta, 0) AS Dieta, NVL(Microinfusori, 0) AS Microinfusori
FROM FarmaciDatiDescr
WHERE IdAna = :IdAna AND (:DataDa IS NULL OR Data >= :DataDa) AND (:DataA IS NULL OR Data <= :DataA)
ORDER BY Data
