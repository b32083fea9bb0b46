/*
 * Declares chart point types: Insulina adds a record id and insulin type, Carboidrato and
 * ScaricoDato add nothing to ChartBase, and Percentile adds a Weigth value.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class Insulina : ChartBase
    {
        private int m_IdRec;
        public int IdRec
        {
            set { m_IdRec = value; OnPropertyChanged("IdRec"); }
            get { return m_IdRec; }
        }


        private TipiInsulina m_TipoInsulina;
        public TipiInsulina TipoInsulina
        {
            set { m_TipoInsulina = value; OnPropertyChanged("TipoInsulina"); }
            get { return m_TipoInsulina; }
        }
    }

    /// <summary>
    /// Empty subclasses still get ChartBase ordering and notifications; only their type tells the
    /// series apart.
    /// </summary>
    public class Carboidrato : ChartBase
    {

    }

    public class ScaricoDato : ChartBase
    {

    }

    public class Percentile : ChartBase
    {
        private double m_Weigth;
        public double Weigth
        {
            set { m_Weigth = value; OnPropertyChanged("Weigth"); }
            get { return m_Weigth; }
        }
    }
}
