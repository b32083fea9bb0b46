/*
 * Holds injection-position data: PosizioniIniezione pairs an identifier with its description, and
 * PosizioniIniezioneDati links a position identifier to an insulin identifier and an IdEQRD value.
 * Each property stores its value and raises a change notification under its own name.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
	using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
    #region PosizioniIniezione
    /// <summary>
    /// Plain value pair with no derived members.
    /// </summary>
    public class PosizioniIniezione : BaseModel
    {
        #region member variables
        int m_IdPosizione;
        string m_Descrizione;
        #endregion

        #region public properties

        public int IdPosizione
        {
            get { return m_IdPosizione; }
            set
            {
                m_IdPosizione = value;
                OnPropertyChanged("IdPosizione");
            }
        }
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        #endregion
    }
    #endregion

    #region PosizioniIniezioneDati
    public class PosizioniIniezioneDati : BaseModel
    {
        #region member variables
        int m_IdPosizione;
        /// <summary>
        /// Same name and type as Id_Insulin on InsulinType; nothing here checks that a matching
        /// entry exists.
        /// </summary>
        int m_Id_Insulin;
        /// <summary>
        /// Same name and type as IdEQRD on DomandaRisposta.
        /// </summary>
        int m_IdEQRD;
        #endregion

        #region public properties

        public int IdPosizione
        {
            get { return m_IdPosizione; }
            set
            {
                m_IdPosizione = value;
                OnPropertyChanged("IdPosizione");
            }
        }
        public int Id_Insulin
        {
            get { return m_Id_Insulin; }
            set
            {
                m_Id_Insulin = value;
                OnPropertyChanged("Id_Insulin");
            }
        }
        public int IdEQRD
        {
            get { return m_IdEQRD; }
            set
            {
                m_IdEQRD = value;
                OnPropertyChanged("IdEQRD");
            }
        }

        #endregion
    }
    #endregion

}
