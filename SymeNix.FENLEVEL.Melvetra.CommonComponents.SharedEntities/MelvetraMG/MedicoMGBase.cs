/*
 * Holds a record's codes, contact details and name parts, each kept in a backing field and
 * announced through OnPropertyChanged on every set. CognomeMMG and NomeMMG also keep Nominativo in
 * step: when either is set, SetNominativo rebuilds Nominativo from the two parts and assigns it
 * through its own setter, so one edit notifies two properties. The rebuild is skipped when the
 * object is not IsNew and the part being set is still null. On an object that is not new, the
 * first assignment of each part therefore leaves Nominativo as it was.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MelvetraMG
{

    public class MedicoMGBase : BaseModel
    {
        #region Column Mapped
        private int m_IdMMG;
        private string m_CodiceMed;
        private string m_Nominativo;
        private string m_Indirizzo;
        private string m_Localita;
        private string m_Telefono;
        private string m_TelCell;
        private string m_Email;
        private string m_CodiceEnpam;
        /// <summary>
        /// Nullable: a record can have no login id, and null stays distinct from 0.
        /// </summary>
        private int? m_IdLogin;
        private string m_CodFiscMMG;
        private string m_EstCodMMG;
        /// <summary>
        /// Nullable short, so null is kept apart from 0.
        /// </summary>
        private short? m_StatoRemoto;
        private string m_CognomeMMG;
        private string m_NomeMMG;

        public int IdMMG
        {
            get
            {
                return m_IdMMG;
            }
            set
            {
                m_IdMMG = value;
                OnPropertyChanged("IdMMG");
            }
        }

        public string CodiceMed
        {
            get
            {
                return m_CodiceMed;
            }
            set
            {
                m_CodiceMed = value;
                OnPropertyChanged("CodiceMed");
            }
        }

        /// <summary>
        /// Besides direct assignment, SetNominativo also writes this property whenever CognomeMMG
        /// or NomeMMG is set under the conditions tested in their setters.
        /// </summary>
        public string Nominativo
        {
            get
            {
                return m_Nominativo;
            }
            set
            {
                m_Nominativo = value;
                OnPropertyChanged("Nominativo");
            }
        }

        public string Indirizzo
        {
            get
            {
                return m_Indirizzo;
            }
            set
            {
                m_Indirizzo = value;
                OnPropertyChanged("Indirizzo");
            }
        }

        public string Localita
        {
            get
            {
                return m_Localita;
            }
            set
            {
                m_Localita = value;
                OnPropertyChanged("Localita");
            }
        }

        public string Telefono
        {
            get
            {
                return m_Telefono;
            }
            set
            {
                m_Telefono = value;
                OnPropertyChanged("Telefono");
            }
        }

        public string TelCell
        {
            get
            {
                return m_TelCell;
            }
            set
            {
                m_TelCell = value;
                OnPropertyChanged("TelCell");
            }
        }

        public string Email
        {
            get
            {
                return m_Email;
            }
            set
            {
                m_Email = value;
                OnPropertyChanged("Email");
            }
        }

        public string CodiceEnpam
        {
            get
            {
                return m_CodiceEnpam;
            }
            set
            {
                m_CodiceEnpam = value;
                OnPropertyChanged("CodiceEnpam");
            }
        }

        public int? IdLogin
        {
            get
            {
                return m_IdLogin;
            }
            set
            {
                m_IdLogin = value;
                OnPropertyChanged("IdLogin");
            }
        }

        public string CodFiscMMG
        {
            get
            {
                return m_CodFiscMMG;
            }
            set
            {
                m_CodFiscMMG = value;
                OnPropertyChanged("CodFiscMMG");
            }
        }

        public string EstCodMMG
        {
            get
            {
                return m_EstCodMMG;
            }
            set
            {
                m_EstCodMMG = value;
                OnPropertyChanged("EstCodMMG");
            }
        }

        public short? StatoRemoto
        {
            get
            {
                return m_StatoRemoto;
            }
            set
            {
                m_StatoRemoto = value;
                OnPropertyChanged("StatoRemoto");
            }
        }

        public string CognomeMMG
        {
            get
            {
                return m_CognomeMMG;
            }
            set
            {
                // Tests the stored surname before it is replaced. If the object is not IsNew and
                // the surname is still null, Nominativo is left alone. Otherwise it is rebuilt
                // from the new surname and the current NomeMMG.
                if (m_CognomeMMG != null || IsNew)
                {
                    // Runs before the field is assigned, so the new value is passed in explicitly;
                    // reading CognomeMMG here would still return the old surname.
                    SetNominativo(value, NomeMMG);
                }
                m_CognomeMMG = value;
                OnPropertyChanged("CognomeMMG");
            }
        }

        public string NomeMMG
        {
            get
            {
                return m_NomeMMG;
            }
            set
            {
                // Same rule as for CognomeMMG, tested on the current first name; the getter
                // returns the stored field, so it still sees the old value.
                if (NomeMMG != null || IsNew)
                {
                    // Passes the new first name explicitly because m_NomeMMG is updated only after
                    // this call.
                    SetNominativo(CognomeMMG, value);
                }
                m_NomeMMG = value;
                OnPropertyChanged("NomeMMG");
            }
        }

        /// <summary>
        /// Builds "surname first-name" from trimmed parts, dropping any part that is null, empty or
        /// whitespace.
        /// </summary>
        private void SetNominativo(string cognome, string nome)
        {
            // Starts empty, so when both parts are blank Nominativo becomes an empty string rather
            // than null.
            var nomin = "";
            if (!string.IsNullOrWhiteSpace(cognome))
            {
                nomin = cognome.Trim();

            }

            if (!string.IsNullOrWhiteSpace(nome))
            {
                // The separator is added whenever the first name is present. With no surname the
                // result starts with a space: cognome "  " and nome " Mario " give " Mario", while
                // cognome " Rossi " and nome "Mario" give "Rossi Mario".
                nomin += " " + nome.Trim();
            }
            // Assigned through the property so that Nominativo's own notification is raised as
            // well.
            Nominativo = nomin;
        }

        #endregion
    }
}
