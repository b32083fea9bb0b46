-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Classificazioni_2025).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA057' WHERE IdCodice = -3337
