/*
 * Stores eleven nullable short values, one per named slot from FineAlba to FineSpuntino, each
 * setter calling OnPropertyChanged with its property name. There is no constructor, so every slot
 * starts null, and no code relates the slots to one another: values are neither ordered nor
 * range-checked, so any short, negatives included, is accepted as given.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    /// <summary>
    /// Null in a slot means no value was assigned to it; readers must handle that case rather than
    /// treat it as zero.
    /// </summary>
    public class AutoControlloOrariFine : BaseModel
    {
        private short? m_FineAlba;
        public short? FineAlba
        {
            // The setter notifies on every assignment, including a repeat of the same value; the
            // other ten setters follow the same pattern.
            set { m_FineAlba = value; OnPropertyChanged("FineAlba"); }
            get { return m_FineAlba; }
        }

        private short? m_FinePreColazione;
        public short? FinePreColazione
        {
            set { m_FinePreColazione = value; OnPropertyChanged("FinePreColazione"); }
            get { return m_FinePreColazione; }
        }

        private short? m_FinePostColazione;
        public short? FinePostColazione
        {
            set { m_FinePostColazione = value; OnPropertyChanged("FinePostColazione"); }
            get { return m_FinePostColazione; }
        }

        private short? m_FinePrePranzo;
        public short? FinePrePranzo
        {
            set { m_FinePrePranzo = value; OnPropertyChanged("FinePrePranzo"); }
            get { return m_FinePrePranzo; }
        }

        private short? m_FinePostPranzo;
        public short? FinePostPranzo
        {
            set { m_FinePostPranzo = value; OnPropertyChanged("FinePostPranzo"); }
            get { return m_FinePostPranzo; }
        }

        private short? m_FinePreCena;
        public short? FinePreCena
        {
            set { m_FinePreCena = value; OnPropertyChanged("FinePreCena"); }
            get { return m_FinePreCena; }
        }

        private short? m_FinePostCena;
        public short? FinePostCena
        {
            set { m_FinePostCena = value; OnPropertyChanged("FinePostCena"); }
            get { return m_FinePostCena; }
        }

        private short? m_FineBedTime;
        public short? FineBedTime
        {
            set { m_FineBedTime = value; OnPropertyChanged("FineBedTime"); }
            get { return m_FineBedTime; }
        }

        private short? m_FineNotte;
        public short? FineNotte
        {
            set { m_FineNotte = value; OnPropertyChanged("FineNotte"); }
            get { return m_FineNotte; }
        }

        private short? m_FineMerenda;
        public short? FineMerenda
        {
            set { m_FineMerenda = value; OnPropertyChanged("FineMerenda"); }
            get { return m_FineMerenda; }
        }

        private short? m_FineSpuntino;
        public short? FineSpuntino
        {
            set { m_FineSpuntino = value; OnPropertyChanged("FineSpuntino"); }
            get { return m_FineSpuntino; }
        }
    }
}
