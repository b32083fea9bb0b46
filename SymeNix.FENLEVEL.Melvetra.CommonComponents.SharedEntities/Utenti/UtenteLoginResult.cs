namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>The answer of a login to the client: the user and, through the web service, its token.</summary>
    public class UtenteLoginResult
    {
        public UtenteLogin Utente { get; set; }
        public string Token { get; set; }
    }
}
