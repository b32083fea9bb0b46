INSERT INTO LogAttivitaUtenti (Id, Data, IdLogin, IdCentro, TipoAttivita, IndirizzoIP, SistemaOperativo)
VALUES (NEXT VALUE FOR SEQ_LOGATTIVITAUTENTI, @Data, @IdLogin, @IdCentro, @TipoAttivita, @IndirizzoIP, @SistemaOperativo)
