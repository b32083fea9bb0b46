/*
 * Wraps one optional numeric value, Valore, which raises a change notification whenever it is set.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class SommePasto : BaseModel
    {
        private double? m_Valore;

        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }
    }
}
