SELECT IdProtocollo AS Id, 'IdProtocollo' AS Campo, IdProtocollo AS Codice, Descrizione
FROM AnagProtocolli
WHERE ISNULL(Visibile, 1) <> 0
ORDER BY Descrizione
