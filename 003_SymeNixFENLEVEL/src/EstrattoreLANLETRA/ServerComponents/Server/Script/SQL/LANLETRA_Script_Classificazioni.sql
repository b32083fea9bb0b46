-- LANLETRA codes of the catalogue entries (LANLETRA_Script_Classificazioni).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA047' WHERE IdCodice = -3029
**GO**
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA071' WHERE IdCodice = -3053
**GO**
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA053' WHERE IdCodice = -3093
