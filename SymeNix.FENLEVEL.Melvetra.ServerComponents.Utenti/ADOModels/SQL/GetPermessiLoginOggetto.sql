SELECT @IdLogin AS IdLogin, @IdCentro AS IdCentro, po.IdPo, ISNULL(p.IdScheda, po.IdScheda) AS IdScheda, po.Descrizione,
       ISNULL(p.Lettura, 0) AS Lettura, ISNULL(p.Inserimento, 0) AS Inserimento, ISNULL(p.Modifica, 0) AS Modifica,
       ISNULL(p.Eliminazione, 0) AS Eliminazione
FROM ProcedureOperative po
LEFT JOIN PermessiLogin p ON p.IdPo = po.IdPo AND p.IdLogin = @IdLogin AND p.IdCentro = @IdCentro
ORDER BY po.IdPo
