/*
 * Declares recipient, specialty, questionnaire and measurement kinds, each with Undefined at 0 as
 * the default.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    /// <summary>
    /// Unlike DiaWatch.TipoDestinatario, 2 here is Specialistica, not Centro.
    /// </summary>
    public enum TipoDestinatario
    {
        Undefined = 0,
        Paziente = 1,
        Specialistica = 2
    }

    public enum TipoSpecialistica
    {
        Undefined = 0,
        Diabetologia = 1,
        Cardiologia = 2,
        Pneumologia = 3,
        Endocrinologia = 4,
        Pediatria = 5,
        OculisticaDiabetologica = 6
    }

    /// <summary>
    /// Each Misurazioni entry is 100 plus the TipoSpecialistica value of its prefix; for example,
    /// Cardiologia_Misurazioni 102 is 100 plus Cardiologia 2.
    /// </summary>
    public enum TipoQuestionario
    {
        Undefined,
        Diabetologia_Ipoglicemie = 1,
        Cardiologia_ScompensoCronico = 2,
        Pneumologia_CAT = 3,
        Pneumologia_MMRC = 4,
        Diabetologia_RischioPiede = 5,
        Diabetologia_Misurazioni = 101,
        Cardiologia_Misurazioni = 102,
        Pneumologia_Misurazioni = 103
    }

    public enum TipoMisurazione
    {
        Undefined,
        Peso = 1,
        PressioneSistolica = 2,
        PressioneDiastolica = 3,
        FrequenzaCardiaca = 4,
        SaturazioneOssigeno = 5,
        FastingBG = 6
    }
}
