SELECT IdFunzione, IdScelta, Testo, IdCentro FROM ImpostazioniModuli WHERE IdCentro = @IdCentro AND IdFunzione = @IdFunzione
