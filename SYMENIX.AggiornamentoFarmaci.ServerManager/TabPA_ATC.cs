/*
 * Pairs two string codes; no logic.
 */
namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabPA_ATC
    {

        public string CodPA { get; set; }

        public string CodiceATC { get; set; }

    }
}
