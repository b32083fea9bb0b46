SELECT im.IdFunzione, im.IdScelta, im.ValoreStr, im.Testo, im.IdCentro, im.Valore
FROM ImpostazioniModuli im
WHERE im.IdCentro = @IdCentro AND im.IdFunzione = @IdFunzione
