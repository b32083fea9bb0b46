SELECT :IdLogin AS IdLogin, :IdCentro AS IdCentro, po.IdPo, NVL(p.IdScheda, po.IdScheda) AS IdScheda, po.Descrizione,
       NVL(p.Lettura, 0) AS Lettura, NVL(p.Inserimento, 0) AS Inserimento, NVL(p.Modifica, 0) AS Modifica,
       NVL(p.Eliminazione, 0) AS Eliminazione
FROM ProcedureOperative po
LEFT JOIN PermessiLogin p ON p.IdPo = po.IdPo AND p.IdLogin = :IdLogin AND p.IdCentro = :IdCentro
ORDER BY po.IdPo
