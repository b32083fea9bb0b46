-- LANLETRA codes of the catalogue entries (LANLETRA_Script_EsamiLaboratorio).
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA002' WHERE IdValore = -231
**GO**
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA004' WHERE IdValore = -1651
**GO**
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA005' WHERE IdValore = -1342
**GO**
UPDATE ValoriNum SET CodiceLANLETRA = 'LANLETRA023' WHERE IdValore = -270
