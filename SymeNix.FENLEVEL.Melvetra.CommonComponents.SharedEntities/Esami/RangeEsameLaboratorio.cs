/*
 * Pairs an IdLab with an IdValore and carries that value's description, its unit and a nullable
 * RangeMin and RangeMax. Setters store the value and call OnPropertyChanged with the property's
 * name. DescrizioneCompleta is computed on each read and gets no notification of its own. There is
 * no constructor, so every string starts null.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class RangeEsameLaboratorio : BaseModel
    {
        private int m_IdLab;
        public int IdLab
        {
            get
            {
                return this.m_IdLab;
            }

            set
            {
                this.m_IdLab = value;
                OnPropertyChanged("IdLab");
            }
        }

        private int m_IdValore;
        public int IdValore
        {
            get
            {
                return this.m_IdValore;
            }

            set
            {
                this.m_IdValore = value;
                OnPropertyChanged("IdValore");
            }
        }

        public string DescrizioneCompleta
        {
            get
            {
                // The two parts are always joined with a single space, even when UM is missing:
                // Descrizione "X" with UM "mg" gives "X mg", while a null UM gives "X " because
                // string concatenation treats null as empty. Unlike
                // EsameImpostazione.DescrCompleta, no brackets are used.
                return this.m_Descrizione + " " + this.UM;
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get
            {
                return this.m_Descrizione;
            }

            set
            {
                this.m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private string m_UM;
        public string UM
        {
            get
            {
                return this.m_UM;
            }

            set
            {
                this.m_UM = value;
                OnPropertyChanged("UM");
            }
        }

        private double? m_RangeMin;
        public double? RangeMin
        {
            get
            {
                return this.m_RangeMin;
            }

            set
            {
                this.m_RangeMin = value;
                OnPropertyChanged("RangeMin");
            }
        }

        private double? m_RangeMax;
        public double? RangeMax
        {
            get
            {
                return this.m_RangeMax;
            }

            set
            {
                this.m_RangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }
    }
}
