-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Esami_Gravidanza).
UPDATE ValoriNum SET CodiceLANLETRA = 'AMDG046' WHERE IdValore = -1343
