using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A login as the user edits its own data (IdCentro of the base: its default centre). On saving,
    /// Password carries the password confirming the edit and Password2 the new password, if any.
    /// </summary>
    public class LoginUtenteDB : BaseModel
    {
        /// <summary>
        /// Only Login raises OnPropertyChanged in this class; setting Password, Password2, Salt,
        /// DataPassword or IdOper notifies no binding.
        /// </summary>
        private string m_Login;

        public int IdLogin { get; set; }

        public string Login
        {
            get { return m_Login; }
            set { m_Login = value; OnPropertyChanged("Login"); }
        }

        public string Password { get; set; }
        /// <summary>
        /// EditLogin binds Password2, Salt and DataPassword as they stand, so the caller sets all
        /// three together before saving.
        /// </summary>
        public string Password2 { get; set; }
        public string Salt { get; set; }
        public DateTime? DataPassword { get; set; }
        public int? IdOper { get; set; }
        /// <summary>
        /// EditLogin does not write this; the operator is saved separately through EditOperator,
        /// which writes nothing when it is null.
        /// </summary>
        public Operator LoginOperator { get; set; }
    }

    /// <summary>The person behind a login.</summary>
    public class Operator : BaseModel
    {
        private string m_Cognome;
        private string m_Nome;
        private string m_CodFiscale;
        private string m_Codice;
        private string m_CodiceEMPAM;
        private string m_Indirizzo;
        private string m_Localita;
        private string m_Telefono;
        private string m_Cellulare;
        private string m_Email;
        private int? m_IdRapporto;

        /// <summary>
        /// InsertOperator overwrites this with a new id before inserting, so any value set
        /// beforehand is lost.
        /// </summary>
        public int IdOper { get; set; }

        public string Cognome { get { return m_Cognome; } set { m_Cognome = value; OnPropertyChanged("Cognome"); } }
        public string Nome { get { return m_Nome; } set { m_Nome = value; OnPropertyChanged("Nome"); } }
        public string CodFiscale { get { return m_CodFiscale; } set { m_CodFiscale = value; OnPropertyChanged("CodFiscale"); } }
        public string Codice { get { return m_Codice; } set { m_Codice = value; OnPropertyChanged("Codice"); } }
        public string CodiceEMPAM { get { return m_CodiceEMPAM; } set { m_CodiceEMPAM = value; OnPropertyChanged("CodiceEMPAM"); } }
        public string Indirizzo { get { return m_Indirizzo; } set { m_Indirizzo = value; OnPropertyChanged("Indirizzo"); } }
        public string Localita { get { return m_Localita; } set { m_Localita = value; OnPropertyChanged("Localita"); } }
        public string Telefono { get { return m_Telefono; } set { m_Telefono = value; OnPropertyChanged("Telefono"); } }
        public string Cellulare { get { return m_Cellulare; } set { m_Cellulare = value; OnPropertyChanged("Cellulare"); } }
        public string Email { get { return m_Email; } set { m_Email = value; OnPropertyChanged("Email"); } }
        public int? IdRapporto { get { return m_IdRapporto; } set { m_IdRapporto = value; OnPropertyChanged("IdRapporto"); } }
        /// <summary>
        /// Unlike the other fields, IdReparto is a plain property and raises no change
        /// notification.
        /// </summary>
        public int? IdReparto { get; set; }
    }
}
