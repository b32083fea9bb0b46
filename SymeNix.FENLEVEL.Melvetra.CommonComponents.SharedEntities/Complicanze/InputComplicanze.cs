/*
 * Options record of six independent flags, each an auto-property with no logic, defaulting to
 * false until a caller sets it.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class InputComplicanze
    {
        public bool GetIcona { get; set; }
        public bool SoloConVisita { get; set; }
        public bool IncludiSchedeParenti { get; set; }
        public bool GetUltimoStato { get; set; }
        public bool GetClassificazioni { get; set; }
        public bool GetRischioPiede { get; set; }
    }
}
