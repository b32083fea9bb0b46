/*
 * Pairs an Esame reference with an IsRed flag, raising a notification when either one is set.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class AutodiagnosiCheck : BaseModel
    {
        private bool m_IsRed;
        public bool IsRed
        {
            get { return m_IsRed; }
            set
            {
                m_IsRed = value;
                OnPropertyChanged("IsRed");
            }
        }

        private Esame m_Esame;
        /// <summary>
        /// Only replacing the reference notifies; changes inside the referenced object do not raise
        /// Esame here.
        /// </summary>
        public Esame Esame
        {
            get { return m_Esame; }
            set
            {
                m_Esame = value;
                OnPropertyChanged("Esame");
            }
        }
    }
}
