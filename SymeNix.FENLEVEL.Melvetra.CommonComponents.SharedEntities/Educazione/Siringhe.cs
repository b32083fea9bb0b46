/*
 * Holds an integer key and a double ml value and derives the read-only display text Descrizione
 * from it.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    public class Siringhe : BaseModel
    {
        private int m_IdESiringhe;
        public int IdESiringhe
        {
            get { return m_IdESiringhe; }
            set { 
                m_IdESiringhe = value;
                OnPropertyChanged("IdESiringhe"); 
            }
        }

        private double m_ml;
        public double ml
        {
            get { return m_ml; }
            set {
                m_ml = value;
                OnPropertyChanged("ml"); 
            }
        }

        /// <summary>
        /// Restituisce la stringa con "ml" come qualificativo
        /// </summary>
        public string Descrizione
        {
            get
            {
                // The current culture formats ml, so 0.5 shows as "0.5ml" or "0,5ml"; the ml
                // setter notifies only ml, not Descrizione.
                return string.Format("{0}ml", this.ml);
            }
        }
    }
}
