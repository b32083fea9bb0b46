/*
 * Declares shared enumerations for periods, risk levels and prescription kinds.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{

    public enum EnumPeriodo
    {
        UltimoValore,
        RangeDiDate,
        TutteLeDate,
        SingolaData
    };

    public enum Rischio
    {
        /// <summary>
        /// Values rise as the level falls: MoltoAlto is 0 and Basso is 3.
        /// </summary>
        MoltoAlto,
        Alto,
        Medio,
        Basso
    };

    public enum TipoRicettaRossa
    {
        /// <summary>
        /// Values start at 1, so the default 0 is no member.
        /// </summary>
        AltriFarmaci = 1,
        TerapiaDiabetologica = 2,
        EsamiLaboratorio = 3,
        EsamiStrumentali = 4,
        Presidi = 5
    }

    public enum InsertRicettaRossaActions
    {
        ControllaSeEsiste,
        NuovaRicetta,
        Sovrascrivi
    }
}
