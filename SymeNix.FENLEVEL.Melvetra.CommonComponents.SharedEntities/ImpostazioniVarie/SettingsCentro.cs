/*
 * Centre settings model whose five properties each raise a change notification under their own
 * name when set. Setters store the value without checking it, so duplicate or empty values are
 * accepted.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ImpostazioniVarie
{

    public class SettingsCentro: BaseModel
    {
        #region IdCentro - Campo 'Int32' Type

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private int m_IdCentro;

        public int IdCentro
        {
            get
            {
                return m_IdCentro;
            }
            set
            {
                m_IdCentro = value;
                // The notification name must match the property name for bound listeners to
                // update.
                OnPropertyChanged("IdCentro");
            }
        }

        #endregion

        #region IdComune - Campo 'Int32' Type

        private int m_IdComune;

        public int IdComune
        {
            get
            {
                return m_IdComune;
            }
            set
            {
                m_IdComune = value;
                OnPropertyChanged("IdComune");
            }
        }

        #endregion

        #region Descrizione - Campo 'String' Type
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
        #endregion

        #region CodiceLANLETRA - Campo 'String' Type

        private string m_CodiceLANLETRA;

        public string CodiceLANLETRA
        {
            get
            {
                return m_CodiceLANLETRA;
            }
            set
            {
                m_CodiceLANLETRA = value;
                OnPropertyChanged("CodiceLANLETRA");
            }
        }

        #endregion

        #region Comune - Campo 'String' Type

        private string m_Comune;

        public string Comune
        {
            get
            {
                return m_Comune;
            }
            set
            {
                m_Comune = value;
                OnPropertyChanged("Comune");
            }
        }

        #endregion
    }
}
