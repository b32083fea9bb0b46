/*
 * Holds three doubles, P50, Eta and SD. Each setter stores its value and then calls
 * OnPropertyChanged with the property's own name, which must match for listeners keyed on that
 * name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    /// <summary>
    /// Percentili auxologici
    /// </summary>
    public class Auxologia : BaseModel
    {
        private double m_P50;
        public double P50
        {
            get
            {
                return m_P50;
            }
            set
            {
                m_P50 = value;
                OnPropertyChanged("P50");
            }
        }
        private double m_Eta;

        /// <summary>
        /// Età in anni cui si riferiscono i percentili
        /// </summary>
        public double Eta
        {
            get
            {
                return this.m_Eta;
            }
            set
            {
                this.m_Eta = value;
                OnPropertyChanged("Eta");
            }
        }
        private double m_SD;
        /// <summary>
        /// Variabilità
        /// </summary>
        public double SD
        {
            get
            {
                return m_SD;
            }
            set
            {
                m_SD = value;
                OnPropertyChanged("SD");
            }
        }

        public Auxologia()
            : base()
        {
            // Assignment runs right to left, so SD, then Eta, then P50 are set to 0.0, each
            // raising its own notification during construction. The fields already default to 0.0,
            // so the values themselves do not change.
            P50 = Eta = SD = 0.0;
        }
    }
}
