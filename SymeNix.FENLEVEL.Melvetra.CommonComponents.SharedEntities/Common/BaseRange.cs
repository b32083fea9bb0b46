/*
 * Holds a minimum and a maximum of any type T, and raises the inherited OnPropertyChanged
 * notification whenever either bound is set. Each bound is stored on its own, so they can be
 * changed in any order.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    /// <summary>
    /// Base classs to model ranges
    /// </summary>
    public class BaseRange<T> : BaseModel
    {
        private T m_Minimum;
        /// <summary>
        /// Miniimum value
        /// </summary>
        public T Minimum
        {
            get
            {
                return this.m_Minimum;
            }
            set
            {
                this.m_Minimum = value;
                // Notifies after the field is stored, so listeners reading Minimum see the new
                // value.
                OnPropertyChanged("Minimum");
            }
        }

        private T m_Maximum;

        /// <summary>
        /// Maximum value
        /// </summary>
        public T Maximum
        {
            get
            {
                return this.m_Maximum;
            }
            set
            {
                this.m_Maximum = value;
                OnPropertyChanged("Maximum");
            }
        }
    }
}
