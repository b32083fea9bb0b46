-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Prestazioni).
UPDATE Prestazioni SET CodiceLANLETRA = 'LANLETRA050' WHERE IdPrest = -50
**GO**
UPDATE Prestazioni SET CodiceLANLETRA = 'LANLETRA051' WHERE IdPrest = -51
**GO**
UPDATE Prestazioni SET CodiceLANLETRA = 'LANLETRA052' WHERE IdPrest = -52
