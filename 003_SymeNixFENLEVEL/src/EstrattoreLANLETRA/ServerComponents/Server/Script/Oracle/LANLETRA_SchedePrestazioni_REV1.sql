-- LANLETRA codes of the catalogue entries (LANLETRA_SchedePrestazioni_REV1).
UPDATE Prestazioni SET CodiceLANLETRA = 'LANLETRA135' WHERE IdPrest = -135
