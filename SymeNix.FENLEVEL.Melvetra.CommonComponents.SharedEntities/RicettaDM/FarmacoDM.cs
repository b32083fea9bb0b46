/*
 * Plain data holder: an int IdFarm, code and description string pairs, a Classe string, and
 * FarmacoNota and DispReg lists that stay null until assigned, so check them before iterating.
 * FarmPrescrDMDaCorreggere inherits all of it.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    public class FarmacoDM {
        public FarmacoDM() {
        }

        public int IdFarm { get; set; }
        public string CodProdPrest { get; set; }
        public string DescrProdPrest { get; set; }
        public string CodATC { get; set; }
        public string DescrATC { get; set; }
        public string CodGruppoEquival { get; set; }
        public string DescrGruppoEquival { get; set; }
        public string Classe { get; set; }
        public List<FarmacoNota> ListaNote { get; set; }
        public List<DispReg> ListaDispReg { get; set; }
    }
}
