/*
 * Holds the settings of one exam value: its descriptions, unit, display format, limits, ranges,
 * codes, sub-group, price, visibility and a collection of Esame entries. Each settable property
 * stores into its private field and calls OnPropertyChanged with its own name, so bound views see
 * the change. DescrCompleta is computed on every read and gets no notification of its own. Two
 * getters change what they return: Formato falls back to a default pattern when unset, and ValMax
 * hides a stored zero. The constructor makes Descrizione, UM and Esami non-null, so readers need
 * no null checks for them.
 */
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class EsameImpostazione : BaseModel
    {
        /// <summary>
        /// Descrizione and UM start as empty strings, so DescrCompleta returns an empty string
        /// rather than null on a new instance. DescrOrigine, Formato and the code strings stay
        /// null. The nullable numbers and IdPrest start null, and Esami starts as an empty
        /// collection.
        /// </summary>
        public EsameImpostazione()
        {
            Descrizione = string.Empty;
            UM = string.Empty;
            IdPrest = null;
            ValMax = null;
            ValMin = null;
            Calcolato = false;
            IsReminderLanletra = false;
            Esami = new ObservableCollection<Esame>();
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

        /// <summary>
        /// The unit is appended in brackets only when UM is neither null nor empty: Descrizione "X"
        /// with UM "mg" gives "X [mg]", while UM "" gives just "X". Setting Descrizione or UM
        /// raises only their own names, not DescrCompleta.
        /// </summary>
        public string DescrCompleta
        {
            get
            {
                if (!string.IsNullOrEmpty(UM))
                    return string.Format("{0} [{1}]", Descrizione, UM);

                return Descrizione;
            }
        }

        private string m_DescrOrigine;
        public string DescrOrigine
        {
            get
            {
                return this.m_DescrOrigine;
            }

            set
            {
                this.m_DescrOrigine = value;
                OnPropertyChanged("DescrOrigine");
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

        private string m_Formato;
        public string Formato
        {
            get
            {
                // An unset or null Formato reads as the .NET custom pattern ###0.00, which shows
                // at least one integer digit and exactly two decimals with no group separators, so
                // 1234.5 formats as 1234.50 and 0.456 as 0.46. Setting null again brings back this
                // default.
                return this.m_Formato ?? "###0.00";
            }

            set
            {
                this.m_Formato = value;
                OnPropertyChanged("Formato");
            }
        }

        private double? m_ValMax;
        public double? ValMax
        {
            get
            {
                // A stored 0 reads back as null, so to callers zero acts as no upper limit; null
                // and any non-zero value are returned as stored. The setter keeps the raw value,
                // so the field can hold 0 while the getter reports null.
                return this.m_ValMax == 0 && this.m_ValMax != null && this.m_ValMax == 0 && this.m_ValMax != null ? (double?)null : this.m_ValMax;
            }

            set
            {
                this.m_ValMax = value;
                OnPropertyChanged("ValMax");
            }
        }

        private double? m_ValMin;
        /// <summary>
        /// ValMin gets no such mapping: a stored 0 reads back as 0.
        /// </summary>
        public double? ValMin
        {
            get
            {
                return this.m_ValMin;
            }

            set
            {
                this.m_ValMin = value;
                OnPropertyChanged("ValMin");
            }
        }

        private int? m_IdPrest;
        public int? IdPrest
        {
            get
            {
                return this.m_IdPrest;
            }

            set
            {
                this.m_IdPrest = value;
                OnPropertyChanged("IdPrest");
            }
        }

        private bool m_Calcolato;
        public bool Calcolato
        {
            get
            {
                return this.m_Calcolato;
            }

            set
            {
                this.m_Calcolato = value;
                OnPropertyChanged("Calcolato");
            }
        }

        private string m_CodiceLANLETRA;
        public string CodiceLANLETRA
        {
            get
            {
                return this.m_CodiceLANLETRA;
            }

            set
            {
                this.m_CodiceLANLETRA = value;
                OnPropertyChanged("CodiceLANLETRA");
            }
        }

        private string m_CodiceTariffa;
        public string CodiceTariffa
        {
            get
            {
                return this.m_CodiceTariffa;
            }

            set
            {
                this.m_CodiceTariffa = value;
                OnPropertyChanged("CodiceTariffa");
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

        private short? m_Posizione;
        public short? Posizione
        {
            get
            {
                return this.m_Posizione;
            }

            set
            {
                this.m_Posizione = value;
                OnPropertyChanged("Posizione");
            }
        }

        private bool m_IsReminderLanletra;
        public bool IsReminderLanletra
        {
            get
            {
                return this.m_IsReminderLanletra;
            }

            set
            {
                this.m_IsReminderLanletra = value;
                OnPropertyChanged("IsReminderLanletra");
            }
        }

        private int? m_IdSottoGruppo;
        public int? IdSottoGruppo
        {
            get
            {
                return this.m_IdSottoGruppo;
            }

            set
            {
                this.m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }

        private string m_SottoGruppo;
        public string SottoGruppo
        {
            get
            {
                return this.m_SottoGruppo;
            }

            set
            {
                this.m_SottoGruppo = value;
                OnPropertyChanged("SottoGruppo");
            }
        }

        /// <summary>
        /// Replacing the collection through this auto-property raises no change notification,
        /// though adding or removing items on the ObservableCollection itself does.
        /// </summary>
        public ObservableCollection<Esame> Esami { get; set; }

        private double? m_Prezzo;
        public double? Prezzo
        {
            get
            {
                return this.m_Prezzo;
            }

            set
            {
                this.m_Prezzo = value;
                OnPropertyChanged("Prezzo");
            }
        }

        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        private bool m_IsVisibile;
        public bool IsVisibile
        {
            get
            {
                return this.m_IsVisibile;
            }

            set
            {
                this.m_IsVisibile = value;
                OnPropertyChanged("IsVisibile");
            }
        }
    }
}
