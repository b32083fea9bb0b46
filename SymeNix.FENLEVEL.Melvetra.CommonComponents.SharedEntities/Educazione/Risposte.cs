/*
 * Holds one answer with two integer keys, a text, two double values and an integer, of which only
 * the two keys raise change notifications.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    public class Risposte : BaseModel
    {
        private int m_IdEQD;
        public int IdEQD
        {
            get { return m_IdEQD; }
            set
            {
                m_IdEQD = value;
                OnPropertyChanged("IdEQD"); 
            }
        }

        private int m_IdEQR;
        public int IdEQR
        {
            get { return m_IdEQR; }
            set
            {
                m_IdEQR = value;
                OnPropertyChanged("IdEQR"); 
            }
        }

        /// <summary>
        /// These four auto-properties raise no notification, so a bound view does not see values
        /// set after binding.
        /// </summary>
        public string descrRisp { get; set; }

        public double valRisp { get; set; }

        public double valRisp2 { get; set; }

        public int idNumRisp { get; set; }
    }
}
