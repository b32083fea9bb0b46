/*
 * Records an optional IdES and an optional IdEA against an IdEQRD key, together with float ml, mm
 * and gauge values; each setter raises a notification under the property's name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    public class SiringheAghiDati : BaseModel
    {
        /// <summary>
        /// Nullable, so this key and IdEA may each be absent independently of the other.
        /// </summary>
        private int? m_IdES;
        public int? IdES
        {
            get { return m_IdES; }
            set {
                m_IdES = value;
                OnPropertyChanged("IdES"); 
            }
        }

        private int? m_IdEA;
        public int? IdEA
        {
            get { return m_IdEA; }
            set {
                m_IdEA = value;
                OnPropertyChanged("IdEA"); 
            }
        }

        private int m_IdEQRD;
        public int IdEQRD
        {
            get { return m_IdEQRD; }
            set { 
                m_IdEQRD = value;
                OnPropertyChanged("IdEQRD"); 
            }
        }

        /// <summary>
        /// Float here, while Siringhe.ml and Aghi.mm and gauge are double, so copying from them
        /// needs an explicit cast and keeps only about seven significant digits.
        /// </summary>
        private float m_ml;
        public float ml
        {
            get { return m_ml; }
            set
            {
                m_ml = value;
                OnPropertyChanged("ml"); 
            }
        }

        private float m_mm;
        public float mm
        {
            get { return m_mm; }
            set
            {
                m_mm = value;
                OnPropertyChanged("mm"); 
            }
        }

        private float m_gauge;
        public float gauge
        {
            get { return m_gauge; }
            set
            {
                m_gauge = value;
                OnPropertyChanged("gauge");
            }
        }
    }
}
