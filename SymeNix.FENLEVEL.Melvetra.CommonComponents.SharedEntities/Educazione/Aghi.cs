/*
 * Holds an integer key and two double values, mm and gauge, and builds from them the read-only
 * display text Descrizione; each setter stores its value and then raises a notification under the
 * property's own name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    public class Aghi : BaseModel
    {
        private int m_IdEAghi;
        public int IdEAghi
        {
            get { return m_IdEAghi; }
            set {
                m_IdEAghi = value;
                OnPropertyChanged("IdEAghi"); 
            }
        }

        private double m_mm;
        public double mm
        {
            get { return m_mm; }
            set {
                m_mm = value;
                OnPropertyChanged("mm"); 
            }
        }

        private double m_gauge;
        public double gauge
        {
            get { return m_gauge; }
            set { 
                m_gauge = value;
                OnPropertyChanged("gauge"); 
            }
        }

        /// <summary>
        /// Restituisce la stringa con la combinazione "mm e gauge"
        /// </summary>
        public string Descrizione
        {
            get
            {
                // The current culture picks the decimal mark, so mm 0.3 and gauge 30 give
                // "0.3mm/30gauge" or "0,3mm/30gauge"; the mm and gauge setters never notify
                // Descrizione.
                return string.Format("{0}mm/{1}gauge", this.mm, this.gauge);
            }
        }
    }
}
