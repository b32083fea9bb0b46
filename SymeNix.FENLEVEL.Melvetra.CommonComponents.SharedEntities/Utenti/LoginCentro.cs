using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A login enabled in a centre (IdCentro is the base's): administrator or not, disabled there or not,
    /// and its permission group there (IdPermessiUtente, a LoginTipo).
    /// </summary>
    public class LoginCentro : BaseModel
    {
        private int m_IdLogin;
        private bool m_Amministratore;
        private bool m_Disabilitato;
        private bool m_AmmDisCreaUtenti;
        private short m_IdPermessiUtente;

        public int IdLogin
        {
            get { return m_IdLogin; }
            set { m_IdLogin = value; OnPropertyChanged("IdLogin"); }
        }

        public bool Amministratore
        {
            get { return m_Amministratore; }
            set { m_Amministratore = value; OnPropertyChanged("Amministratore"); }
        }

        public bool Disabilitato
        {
            get { return m_Disabilitato; }
            set { m_Disabilitato = value; OnPropertyChanged("Disabilitato"); }
        }

        /// <summary>The administrator manages only the users it made (true) or may make others (false).</summary>
        public bool AmmDisCreaUtenti
        {
            get { return m_AmmDisCreaUtenti; }
            set { m_AmmDisCreaUtenti = value; OnPropertyChanged("AmmDisCreaUtenti"); }
        }

        public short IdPermessiUtente
        {
            get { return m_IdPermessiUtente; }
            set { m_IdPermessiUtente = value; OnPropertyChanged("IdPermessiUtente"); }
        }

        public string DescrCentro { get; set; }

        public string DescrLoginTipoPermesso { get; set; }
    }

    /// <summary>The login-centre the user windows edit.</summary>
    public class LoginCentroExt : LoginCentro
    {
    }
}
