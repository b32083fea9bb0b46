using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// One row of a diet prescription: calories and carbohydrates. PrescrizioneDieta sums them
    /// and listens for "Cal" and "Carb" changes.
    /// </summary>
    public class DietaValore : BaseModel
    {
        private int? m_Cal;
        private int? m_Carb;

        public int? Cal
        {
            get { return m_Cal; }
            set { m_Cal = value; OnPropertyChanged("Cal"); }
        }

        public int? Carb
        {
            get { return m_Carb; }
            set { m_Carb = value; OnPropertyChanged("Carb"); }
        }
    }
}
