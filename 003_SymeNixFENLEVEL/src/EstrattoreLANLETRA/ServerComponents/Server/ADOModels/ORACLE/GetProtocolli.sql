SELECT IdProtocollo AS Id, 'IdProtocollo' AS Campo, IdProtocollo AS Codice, Descrizione
FROM AnagProtocolli
WHERE NVL(Visibile, 1) <> 0
ORDER BY Descrizione
