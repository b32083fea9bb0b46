/*
 * Holds six strings about a structure: IdStruttura, IdSubStruttura, Reparto, an HTML text, an
 * image path and IdPresidioErogatore.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
    public class ParametriStruttura
    {
        public string IdStruttura { get; set; }
        public string IdSubStruttura { get; set; }
        public string Reparto { get; set; }
        public string TestoHTML { get; set; }
        public string PathImg { get; set; }

        public string IdPresidioErogatore { get; set; }
    }
}
