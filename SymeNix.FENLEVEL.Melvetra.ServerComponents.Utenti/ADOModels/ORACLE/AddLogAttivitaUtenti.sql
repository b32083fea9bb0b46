INSERT INTO LogAttivitaUtenti (Id, Data, IdLogin, IdCentro, TipoAttivita, IndirizzoIP, SistemaOperativo)
VALUES (SEQ_LOGATTIVITAUTENTI.NEXTVAL, :Data, :IdLogin, :IdCentro, :TipoAttivita, :IndirizzoIP, :SistemaOperativo)
