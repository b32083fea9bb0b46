/*
 * Holds three nullable band values and derives their total on read. Each setter calls
 * OnPropertyChanged under its own name.
 */
using System;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class IpoglicemiaAutocontrollo : BaseModel
    {
        #region Members
        private Nullable<int> m_Valore_75_55;
        private Nullable<int> m_Valore_54_45;
        private Nullable<int> m_Valore_45;
        #endregion

        #region Calculate Value
        public Nullable<int> Valore_60
        {
            // Uses lifted nullable addition: 3 + 2 + 1 gives 6, but if any band is null the whole
            // result is null, so 3 + null + 1 gives null. It is computed on each read, and the
            // band setters do not notify Valore_60.
            get { return m_Valore_75_55 + m_Valore_54_45 + m_Valore_45; }
        }
        #endregion       
        

        #region Properties
        public Nullable<int> Valore_75_55
        {
            get { return m_Valore_75_55; }
            set { m_Valore_75_55 = value; OnPropertyChanged("Valore_75_55"); }
        }
        public Nullable<int> Valore_54_45
        {
            get { return m_Valore_54_45; }
            set { m_Valore_54_45 = value; OnPropertyChanged("Valore_54_45"); }
        }
        public Nullable<int> Valore_45
        {
            get { return m_Valore_45; }
            set { m_Valore_45 = value; OnPropertyChanged("Valore_45"); }
        }
        #endregion
    }
}
