SELECT e.IdEnteSanitario, e.Descrizione
FROM EntiSanitari e
ORDER BY e.Descrizione
