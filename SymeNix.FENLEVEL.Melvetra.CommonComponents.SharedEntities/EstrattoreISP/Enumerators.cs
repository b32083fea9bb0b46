/*
 * Declares enumerations for grouped extractions. Each member carries a DescriptionAttribute text
 * that reflection can read in place of the member name, and in all three enumerations None is 0
 * with the text VUOTO.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreISP
{
    #region --- tipi enumerativi per estrazioni con raggruppamento ---
    public enum GenderEnum
    {
        [Description("VUOTO")]
        None = 0,

        [Description("MASCHIO")]
        Male = 1,

        [Description("FEMMINA")]
        Female = 2
    }

    /// <summary>
    /// No is 2, not 0, so casting 0 gives None rather than No.
    /// </summary>
    public enum NullableBooleanEnum
    {
        [Description("VUOTO")]
        None = 0,

        [Description("SI")]
        Yes = 1,

        [Description("NO")]
        No = 2
    }
    
    /// <summary>
    /// Values are implicit, from None 0 through Other 5.
    /// </summary>
    public enum StructureTypeEnum
    {
        [Description("VUOTO")]
        None,

        [Description("STRUTTURA_COMPLESSA")]
        Complex,

        [Description("STRUTTURA_SEMPLICE_DIPARTIMENTALE")]
        SimpleDepartmental,

        [Description("STRUTTURA_SEMPLICE_AGGREGATA")]
        SimpleAggregate,

        [Description("AMBULATORIO_DIABETOLOGIA")]
        DiabetologyClinic,

        [Description("ALTRO_SPECIFICARE")]
        Other
    }

    #endregion // --- enum per estrazioni con raggruppamento ---

}
