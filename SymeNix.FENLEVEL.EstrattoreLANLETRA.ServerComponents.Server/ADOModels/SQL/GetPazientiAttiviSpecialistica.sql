-- Patients of the centre (and of the protocol, 0 = all) with a lab value or a prescription
-- from DataDa on (any date when DataDa is NULL).
SELECT a.IdAna, c.CodiceLANLETRA, a.DataPrimaVisita AS Data, a.DiabData, a.DDN, a.Sesso, a.CodComuneNascita,
       a.CodComune, a.CodUSL, a.StatoNascita, a.ANScolarita, a.ANStatoCivile, a.ANProfessione, a.ANRazza,
       a.GesIntegrata, a.DataInputGesIntegrata, a.StatoCart, a.DataStatoCart
FROM AnagDati a
INNER JOIN Centri c ON c.IdCentro = a.IdCentro
WHERE a.IdCentro = @IdCentro AND ISNULL(a.Deleted, 0) = 0
  AND ISNULL(a.TipoSpecialistica, 0) = 0
  AND (@IdProtocollo = 0 OR a.IdProtocollo = @IdProtocollo)
  AND (EXISTS (SELECT 1 FROM ValoriNumDati v WHERE v.IdAna = a.IdAna AND (@DataDa IS NULL OR v.Data >= @DataDa))
       OR EXISTS (SELECT 1 FROM FarmaciDatiDescr f WHERE f.IdAna = a.IdAna AND (@DataDa IS NULL OR f.Data >= @DataDa)))
ORDER BY a.IdAna
