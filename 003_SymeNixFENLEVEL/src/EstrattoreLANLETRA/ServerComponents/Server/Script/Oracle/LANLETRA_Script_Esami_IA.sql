-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Esami_IA).
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA910' WHERE IdValore = -686
