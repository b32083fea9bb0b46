using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A user account: its id and login name.
    /// </summary>
    public class UtenteBase : BaseModel
    {
        private int m_IdLogin;
        private string m_Login;

        public int IdLogin
        {
            get { return m_IdLogin; }
            set { m_IdLogin = value; OnPropertyChanged("IdLogin"); }
        }

        public string Login
        {
            get { return m_Login; }
            set { m_Login = value; OnPropertyChanged("Login"); }
        }

        // The operator behind the login, its salt (password change) and its centre's LANLETRA code,
        // as the login (ManagerUtenti) fills them and the client reads them.
        public string Cognome { get; set; }

        public string Nome { get; set; }

        public string Nominativo { get; set; }

        public string CodFiscale { get; set; }

        public string Codice { get; set; }

        public string Salt { get; set; }

        public string CodiceLANLETRACentro { get; set; }
    }
}
