-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Classificazione_Gravidanza).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA129' WHERE IdCodice = -3326
