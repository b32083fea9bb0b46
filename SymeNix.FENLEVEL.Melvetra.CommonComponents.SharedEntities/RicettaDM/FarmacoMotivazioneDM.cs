/*
 * Plain data holder with a Codice and a Descrizione string.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    public class FarmacoMotivazioneDM {
        public FarmacoMotivazioneDM() {
        }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
