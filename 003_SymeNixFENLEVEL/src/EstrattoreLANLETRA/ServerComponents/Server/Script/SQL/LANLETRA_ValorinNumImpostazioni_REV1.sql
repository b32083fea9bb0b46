-- LANLETRA codes of the catalogue entries (LANLETRA_ValorinNumImpostazioni_REV1).
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA911' WHERE IdValore = -1344
