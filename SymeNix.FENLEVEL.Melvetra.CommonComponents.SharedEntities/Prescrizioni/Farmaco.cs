using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// A drug of the catalogue: its id and, for insulins, the insulin type (TipoIns).
    /// </summary>
    public class Farmaco : BaseModel
    {
        private int m_IdFarm;
        private short? m_TipoIns;

        public int IdFarm
        {
            get { return m_IdFarm; }
            set { m_IdFarm = value; OnPropertyChanged("IdFarm"); }
        }

        public short? TipoIns
        {
            get { return m_TipoIns; }
            set { m_TipoIns = value; OnPropertyChanged("TipoIns"); }
        }
    }
}
