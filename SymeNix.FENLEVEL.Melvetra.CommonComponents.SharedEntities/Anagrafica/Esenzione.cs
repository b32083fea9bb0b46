/*
 * Holds one exemption entry: numeric id, CodiceEsenzione, CodiceICD9CM, Descrizione and a
 * Preferito flag, and each setter raises PropertyChanged through BaseModel. EsenzioneAssociata
 * derives from this class, so any field added here also appears on every associated exemption.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class Esenzione : BaseModel
    {
        #region << Properties >>

        /// <summary>
        /// Defaults to 0 until assigned; nothing here treats 0 specially.
        /// </summary>
        private int m_IdEsenzione;
        public int IdEsenzione
        {
            get
            {
                return m_IdEsenzione;
            }
            set
            {
                m_IdEsenzione = value;
                OnPropertyChanged("IdEsenzione");
            }
        }

        private string m_CodiceEsenzione;
        public string CodiceEsenzione
        {
            get
            {
                return m_CodiceEsenzione;
            }
            set
            {
                m_CodiceEsenzione = value;
                OnPropertyChanged("CodiceEsenzione");
            }
        }

        /// <summary>
        /// Stored as given, with no format check.
        /// </summary>
        private string m_CodiceICD9CM;
        public string CodiceICD9CM
        {
            get
            {
                return m_CodiceICD9CM;
            }
            set
            {
                m_CodiceICD9CM = value;
                OnPropertyChanged("CodiceICD9CM");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get
            {
                return m_Descrizione;
            }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// A plain flag that affects no other property of the class.
        /// </summary>
        private bool m_Preferito;
        public bool Preferito
        {
            get
            {
                return m_Preferito;
            }
            set
            {
                m_Preferito = value;
                OnPropertyChanged("Preferito");
            }
        }

        #endregion
    }
}
