using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A user as the user management makes and edits it: login, operator and its enabling in its default
    /// centre (IdCentro of the base). Password: the one given in clear when it is set, never read back.
    /// </summary>
    public class LoginOperatore : BaseModel
    {
        public int IdLogin { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
        public int? IdOper { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string CodFiscale { get; set; }
        public string Codice { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        public int? IdReparto { get; set; }
        public short IdTipoLogin { get; set; }
        public short IdPermessiUtente { get; set; }
        public bool Amministratore { get; set; }
        public bool AmmDisCreaUtenti { get; set; }
        public bool Disabilitato { get; set; }
    }
}
