-- LANLETRA codes of the catalogue entries (LANLETRA_SchedeCodifiche_REV2).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA303' WHERE IdCodice = -3228
