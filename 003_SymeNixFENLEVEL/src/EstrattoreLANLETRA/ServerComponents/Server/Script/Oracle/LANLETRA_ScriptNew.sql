-- LANLETRA codes of the catalogue entries (LANLETRA_ScriptNew).
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA054' WHERE IdCodice = -3094
**GO**
UPDATE SchedeCodifiche SET CodiceLANLETRA = 'LANLETRA307' WHERE IdCodice = -3227
