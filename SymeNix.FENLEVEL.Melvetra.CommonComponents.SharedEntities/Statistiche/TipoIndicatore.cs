/*
 * Describes one kind of indicator: an integer id and a label, two ValoriIndicatore value sets, and
 * three format strings and three text strings that are stored and returned as set, with no
 * formatting applied here. Each setter raises OnPropertyChanged with its own property name. The
 * constructor fills both value sets, so a new instance can be read through TipoUno and TipoDue
 * without a null check until a setter replaces them.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class TipoIndicatore: BaseModel
    {

        private int m_IdTipo;
        public int IdTipo
        {
            get { return m_IdTipo; }
            set
            {
                m_IdTipo = value;
                this.OnPropertyChanged("IdTipo");
            }
        }

        private string m_Tipo;
        public string Tipo
        {
            get { return m_Tipo; }
            set
            {
                m_Tipo = value;
                this.OnPropertyChanged("Tipo");
            }
        }

        /// <summary>
        /// Assigning a new object here notifies only TipoUno. Changes made later inside that object
        /// are notified by ValoriIndicatore's own setters, not by this class. TipoDue below follows
        /// the same rule.
        /// </summary>
        private ValoriIndicatore m_TipoUno;
        public ValoriIndicatore TipoUno
        {
            get { return m_TipoUno; }
            set
            {
                m_TipoUno = value;
                this.OnPropertyChanged("TipoUno");
            }
        }

        private ValoriIndicatore m_TipoDue;
        public ValoriIndicatore TipoDue
        {
            get { return m_TipoDue; }
            set
            {
                m_TipoDue = value;
                this.OnPropertyChanged("TipoDue");
            }
        }

        /// <summary>
        /// The three Formato and three Testo strings start as null, because the constructor does
        /// not set them.
        /// </summary>
        private string m_Formato1;
        public string Formato1
        {
            get { return m_Formato1; }
            set
            {
                m_Formato1 = value;
                this.OnPropertyChanged("Formato1");
            }
        }

        private string m_Formato2;
        public string Formato2
        {
            get { return m_Formato2; }
            set
            {
                m_Formato2 = value;
                this.OnPropertyChanged("Formato2");
            }
        }

        private string m_Formato3;
        public string Formato3
        {
            get { return m_Formato3; }
            set
            {
                m_Formato3 = value;
                this.OnPropertyChanged("Formato3");
            }
        }

        private string m_Testo1;
        public string Testo1
        {
            get { return m_Testo1; }
            set
            {
                m_Testo1 = value;
                this.OnPropertyChanged("Testo1");
            }
        }

        private string m_Testo2;
        public string Testo2
        {
            get { return m_Testo2; }
            set
            {
                m_Testo2 = value;
                this.OnPropertyChanged("Testo2");
            }
        }

        private string m_Testo3;
        public string Testo3
        {
            get { return m_Testo3; }
            set
            {
                m_Testo3 = value;
                this.OnPropertyChanged("Testo3");
            }
        }
        /// <summary>
        /// Both value sets are assigned through the property setters, so change notifications for
        /// TipoUno and TipoDue are raised during construction.
        /// </summary>
        public TipoIndicatore()
        {
            this.TipoUno = new ValoriIndicatore();
            this.TipoDue = new ValoriIndicatore();
        }

    }
}
