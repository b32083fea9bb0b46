SELECT :IdTipoLogin AS IdTipoLogin, po.IdPo, NVL(p.IdScheda, po.IdScheda) AS IdScheda, po.Descrizione,
       NVL(p.Lettura, 0) AS Lettura, NVL(p.Inserimento, 0) AS Inserimento, NVL(p.Modifica, 0) AS Modifica,
       NVL(p.Eliminazione, 0) AS Eliminazione
FROM ProcedureOperative po
LEFT JOIN PermessiLoginTipi p ON p.IdPo = po.IdPo AND p.IdTipoLogin = :IdTipoLogin
ORDER BY po.IdPo
