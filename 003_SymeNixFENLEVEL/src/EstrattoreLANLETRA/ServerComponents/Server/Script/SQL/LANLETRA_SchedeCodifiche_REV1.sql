-- LANLETRA codes of the catalogue entries (LANLETRA_SchedeCodifiche_REV1).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA055' WHERE IdCodice = -3095
