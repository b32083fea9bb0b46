/*
 * Declares module identifiers: the three Cardio entries take -3 to -1 and the rest take 1 to 29.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// No member is 0, so default(ModuliEnum) names no module, and value &gt; 0 holds for every
    /// member except the three Cardio entries.
    /// </summary>
    public enum ModuliEnum
    {
        CardioProvaSforzo = -3,
        CardioControlloPaceMaker = -2,
        CardioEcoSforzo = -1,
        Esami = 1,
        Terapie = 2,
        Anagrafica = 3,
        Complicanze = 4,
        ECEcoTiroide = 5,
        ECDensitometriaOssea = 6,
        ECCitologico = 7,
        ECIstologico = 8,
        ECTermoablazione = 9,
        ECChirurgia = 10,
        ECScintigrafiaTiroidea = 11,
        ECScintigrafiaWholeBody = 12,
        ECTerapiaRadiometabolica = 13,
        ECAlcolizzazione = 14,
        AllergiePrick = 15,
        AllergiePatch = 16,
        Spirometria = 17,
        Polisonnografia = 18,
        ElettroCardiogramma = 19,
        CardioEco = 20,
        OCScreening = 21,
        OCDiagnosiScreening = 22,
        OCTonometria = 23,
        OCFag = 24,
        OCLaserTerapia = 25,
        OCVisitaOculistica = 26,
        OCOCT = 27,
        OCIVT = 28,
        ECEcoTesticoli = 29
    }
}
