/*
 * Holds one cardiovascular anamnesis record as a set of change-notifying properties and has no
 * behaviour of its own. Each setter stores its value and then passes the property's own name to
 * OnPropertyChanged, which is inherited from BaseModel. No setter validates its value or links to
 * another property, so fields can be set in any order.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    /// <summary>
    /// The only base-class member this class uses is OnPropertyChanged, which every setter calls.
    /// </summary>
    public class AnamnesiCardio : BaseModel
    {
        /// <summary>
        /// IdAC is a plain int, so a new instance reports 0 until it is assigned.
        /// </summary>
        private int m_IdAC;
        public int IdAC
        {
            get => this.m_IdAC;
            set
            {
                // Setters assign without comparing to the old value, so writing the same value
                // again still raises a notice.
                this.m_IdAC = value;
                this.OnPropertyChanged("IdAC");
            }
        }

        /// <summary>
        /// IdAna is nullable here, while AnamnesiDato declares its own IdAna as a non-nullable int.
        /// </summary>
        private Nullable<int> m_IdAna;
        public Nullable<int> IdAna
        {
            get => this.m_IdAna;
            set
            {
                this.m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private Nullable<DateTime> m_Data;
        public Nullable<DateTime> Data
        {
            get => this.m_Data;
            set
            {
                this.m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// The six short? fields have no default, so they stay null until set, and null cannot be
        /// told apart from a value that was never loaded.
        /// </summary>
        private Nullable<short> m_Familiarita;
        public Nullable<short> Familiarita
        {
            get => this.m_Familiarita;
            set
            {
                this.m_Familiarita = value;
                this.OnPropertyChanged("Familiarita");
            }
        }

        private Nullable<short> m_Dislipidemie;
        public Nullable<short> Dislipidemie
        {
            get => this.m_Dislipidemie;
            set
            {
                this.m_Dislipidemie = value;
                this.OnPropertyChanged("Dislipidemie");
            }
        }

        private Nullable<short> m_Fumo;
        public Nullable<short> Fumo
        {
            get => this.m_Fumo;
            set
            {
                this.m_Fumo = value;
                this.OnPropertyChanged("Fumo");
            }
        }

        private Nullable<short> m_Patologia;
        public Nullable<short> Patologia
        {
            get => this.m_Patologia;
            set
            {
                this.m_Patologia = value;
                this.OnPropertyChanged("Patologia");
            }
        }

        private Nullable<short> m_Obesita;
        public Nullable<short> Obesita
        {
            get => this.m_Obesita;
            set
            {
                this.m_Obesita = value;
                this.OnPropertyChanged("Obesita");
            }
        }

        private Nullable<short> m_AltriFattori;
        public Nullable<short> AltriFattori
        {
            get => this.m_AltriFattori;
            set
            {
                this.m_AltriFattori = value;
                this.OnPropertyChanged("AltriFattori");
            }
        }

        /// <summary>
        /// DominanzaCardio and DescrFattori are the only text fields; they start as null, not as
        /// empty strings.
        /// </summary>
        private string m_DominanzaCardio;
        public string DominanzaCardio
        {
            get => this.m_DominanzaCardio;
            set
            {
                this.m_DominanzaCardio = value;
                this.OnPropertyChanged("DominanzaCardio");
            }
        }

        private string m_DescrFattori;
        public string DescrFattori
        {
            get => this.m_DescrFattori;
            set
            {
                this.m_DescrFattori = value;
                this.OnPropertyChanged("DescrFattori");
            }
        }

        /// <summary>
        /// IdEvento follows the same nullable-int pattern that AnamnesiDato and VisitaPediatrica
        /// use for their own IdEvento.
        /// </summary>
        private int? m_IdEvento;
        public int? IdEvento
        {
            get => this.m_IdEvento;
            set
            {
                this.m_IdEvento = value;
                this.OnPropertyChanged("IdEvento");
            }
        }
        /// <summary>
        /// The empty constructor leaves every field at its default: 0 for IdAC and null for
        /// everything else.
        /// </summary>
        public AnamnesiCardio()
        {

        }
    }
}
