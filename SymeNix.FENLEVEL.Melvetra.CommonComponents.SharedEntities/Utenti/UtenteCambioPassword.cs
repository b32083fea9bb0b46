namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>A change of password: the old one, the new one twice, and the login's salt.</summary>
    public class UtenteCambioPassword
    {
        public int IdLogin { get; set; }
        public string OldPassword { get; set; }
        public string NuovaPassword { get; set; }
        public string ConfermaPassword { get; set; }
        public string Salt { get; set; }
    }
}
