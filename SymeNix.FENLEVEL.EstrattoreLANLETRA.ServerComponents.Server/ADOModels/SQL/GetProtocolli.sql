-- The codes of the registry's protocol field (AnagDati.IdProtocollo).
SELECT Id, Campo, Codice, Descrizione
FROM CodificheAnagrafica
WHERE Campo = 'IdProtocollo'
ORDER BY Descrizione
