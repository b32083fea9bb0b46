SELECT IdAna, IdScheda, Data, Fumatore, NumSigGiorno, ExFumatoreDal, Alcool, AlcoolAlDi, AttivitaMotoria, AutocontrolloGlic,
       AutocontrolloPres, EducazioneSan, Macrosomie, ParATerm, ParPreTerm, Gravidanze, Aborti, ConOrm, MenarEta, EducazioneStrutturata
FROM StiliDiVitaDati
WHERE IdAna = :IdAna
ORDER BY Data
