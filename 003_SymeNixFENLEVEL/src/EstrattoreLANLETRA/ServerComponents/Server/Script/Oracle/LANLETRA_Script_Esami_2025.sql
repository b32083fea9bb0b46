-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Esami_2025).
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA024' WHERE IdValore = -185
