/*
 * Six string properties and no behavior; each is null until assigned.
 */
namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabFarmacoGruppoEquivalenza
    {
        public string CodProdotto { get; set; }

        public string CodGE { get; set; }

        public string CodPA { get; set; }

        public string CodiceATC { get; set; }

        public string Classe { get; set; }

        public string CodNote { get; set; }

    }
}
