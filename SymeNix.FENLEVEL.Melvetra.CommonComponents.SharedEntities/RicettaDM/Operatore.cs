/*
 * Plain data holder for an Operatore: nullable IdLogin plus Cognome, Nome and Nominativo strings,
 * with no logic.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class Operatore 
    {
        public int? IdLogin { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string Nominativo { get; set; }
        public Operatore() { }
    }
}
