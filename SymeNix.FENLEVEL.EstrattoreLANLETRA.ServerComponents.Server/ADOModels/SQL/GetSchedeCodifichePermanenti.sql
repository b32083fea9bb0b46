SELECT scd.IdCodice, scd.Data, scd.Risultato, scd.Valore, ISNULL(scd.RicoveroOspedaliero, 0) AS RicoveroOspedaliero,
       scd.DataInizio, sc.CodiceLANLETRA, sc.CodiceICD9CM, sc.Descrizione
FROM SchedeCodificheDati scd
INNER JOIN SchedeCodifiche sc ON sc.IdCodice = scd.IdCodice
WHERE scd.IdAna = @IdAna AND sc.CodiceLANLETRA IS NOT NULL
ORDER BY scd.Data
