/*
 * Holds an IdScheda with its Descrizione. Each setter stores the value and then passes the
 * property's name to OnPropertyChanged, with no derived members or checks.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Scheda : BaseModel
    {
        #region Variabili Private

        private int m_IdScheda;
        private string m_Descrizione;

        #endregion

        #region Proprieta' Pubbliche

        public int IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        #endregion
    }
}
