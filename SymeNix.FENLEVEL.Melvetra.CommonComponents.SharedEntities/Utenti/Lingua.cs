namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>A language the login page offers: culture code, name, and the confirmation asked before switching.</summary>
    public class Lingua
    {
        public string Codice { get; set; }
        public string Nome { get; set; }
        public string MessaggioConferma { get; set; }
    }
}
