/*
 * Holds three strings, SiglaProvR, CittaR and CapR, all null until set, with no logic.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class DatiAnagExt
    {
        public DatiAnagExt() { }

        public string SiglaProvR { get; set; }
        public string CittaR { get; set; }
        public string CapR { get; set; }
    }
}
