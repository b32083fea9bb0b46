/*
 * Plain data holder keyed by CodEsenzione and CodATC, with a Classe string and four integer
 * fields, all defaulting to zero or null.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    public class EsenzioneFarmaco {
        public EsenzioneFarmaco() {
        }

        public string CodEsenzione { get; set; }
        public string CodATC { get; set; }
        public int TuttiFarmaciPatologia { get; set; }
        public int TuttiFarmaciClasse { get; set; }
        public int Priorita { get; set; }
        public string Classe { get; set; }
        public int TipologiaEsenzione { get; set; }
    }
}
