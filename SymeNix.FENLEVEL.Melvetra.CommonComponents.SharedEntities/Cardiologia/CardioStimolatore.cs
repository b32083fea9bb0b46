/*
 * Holds an int ID and two strings, Marca and Modello, as a BaseModel entity; each setter writes
 * its field and then calls OnPropertyChanged with the property's own name, with no validation, so
 * null or empty strings are stored exactly as given.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions;


namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia
{
    public class CardioStimolatore : BaseModel
    {
        #region declare

        /// <summary>
        /// ID is a plain int and reads 0 until it is set.
        /// </summary>
        private int m_ID;

        private string m_Marca;

        private string m_Modello;

        #endregion

        #region Property

        public int ID
        {
            get { return m_ID; }
            set
            {
                m_ID = value;
                OnPropertyChanged("ID");
            }
        }

        public string Marca
        {
            get { return m_Marca; }
            set
            {
                m_Marca = value;
                OnPropertyChanged("Marca");
            }
        }

        public string Modello
        {
            get { return m_Modello; }
            set
            {
                m_Modello = value;
                OnPropertyChanged("Modello");
            }
        }

        #endregion
    }
}
