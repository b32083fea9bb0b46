SELECT @IdTipoLogin AS IdTipoLogin, po.IdPo, ISNULL(p.IdScheda, po.IdScheda) AS IdScheda, po.Descrizione,
       ISNULL(p.Lettura, 0) AS Lettura, ISNULL(p.Inserimento, 0) AS Inserimento, ISNULL(p.Modifica, 0) AS Modifica,
       ISNULL(p.Eliminazione, 0) AS Eliminazione
FROM ProcedureOperative po
LEFT JOIN PermessiLoginTipi p ON p.IdPo = po.IdPo AND p.IdTipoLogin = @IdTipoLogin
ORDER BY po.IdPo
