/*
 * Pairs two integer keys, IdIQD and IdIQR, each of whose setters stores the value and then raises
 * a change notification under the property's own name; the class holds no other state.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class DomandaRisposta : BaseModel
    {
        private int m_IdIQD;
        public int IdIQD
        {
            get { return m_IdIQD; }
            set
            {
                m_IdIQD = value;
                OnPropertyChanged("IdIQD");
            }
        }

        private int m_IdIQR;
        public int IdIQR
        {
            get { return m_IdIQR; }
            set
            {
                m_IdIQR = value;
                OnPropertyChanged("IdIQR");
            }
        }
    }
}
