-- LANLETRA codes of the catalogue entries (LANLETRA_SchedeCodifiche_REV3).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA056' WHERE IdCodice = -3229
