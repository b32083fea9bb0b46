-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Esami_Potassiemia).
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA913' WHERE IdValore = -685
