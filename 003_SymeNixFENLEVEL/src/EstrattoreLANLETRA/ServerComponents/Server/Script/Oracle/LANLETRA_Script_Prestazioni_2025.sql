-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Prestazioni_2025).
UPDATE Prestazioni SET CodiceLANLETRA = 'LANLETRA212' WHERE IdPrest = -212
