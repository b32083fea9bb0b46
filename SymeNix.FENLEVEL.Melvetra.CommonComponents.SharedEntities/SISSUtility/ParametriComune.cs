/*
 * Carries five string fields about a Comune: SiglaProv, USL, CodReg, CodComune and its name, all
 * null until set.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
    public class ParametriComune
    {
        public string SiglaProv { get; set; }
        public string USL { get; set; }
        public string CodReg { get; set; }
        public string CodComune { get; set; }
        public string Comune { get; set; }
    }
}
