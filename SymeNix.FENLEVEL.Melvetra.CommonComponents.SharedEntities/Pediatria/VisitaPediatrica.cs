/*
 * Holds one paediatric visit: its measurements, table selections and free-text note, plus a list
 * of earlier visits. It derives two values that are not stored, BMI and VelocitaCrescita. Setters
 * for the inputs of these values also raise the derived names, so bound views refresh when
 * Altezza, Peso or EsamiPrecedenti changes. VelocitaCrescita compares the current Altezza and Data
 * against the most suitable earlier visit in EsamiPrecedenti.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

    public class VisitaPediatrica : BaseModel
    {
        private int m_IdAna;
        private DateTime m_Data;

        // Peso Calcolato
        private int? m_TipoPesoCalc;
        private int? m_PesoCalc;
        private enumTabCTesta m_TabCTesta;
        private enumTabPi m_TabPi;
        private enumTabBMI m_TabBMI;
        private int? m_EquFab;
        private int? m_GB;
        private int? m_PH;
        private int? m_VT_Sx;
        private int? m_VT_Dx;

        private string m_Nota;
        private int? m_IdLab;

        // Misure
        private double? m_Altezza;
        private double? m_Peso;
        private double? m_CirconfTesta;

        /// <summary>
        /// VelocitaCrescita is the only member in this class that reads this list.
        /// </summary>
        private List<ValoriVisita> m_EsamiPrecedenti;

        /// <summary>
        /// The list starts empty rather than null, so VelocitaCrescita's query can run before any
        /// earlier visits are loaded. GB and PH start at -1 instead of null.
        /// </summary>
        public VisitaPediatrica()
        {
            this.EsamiPrecedenti    = new List<ValoriVisita>();
            this.GB                 = -1;
            this.PH                 = -1;
        }

        public int IdAna
        {
            get => this.m_IdAna;
            set
            {
                this.m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }
        public DateTime Data
        {
            get => this.m_Data;
            set
            {
                this.m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        public int? TipoPesoCalc
        {
            get => this.m_TipoPesoCalc;
            set
            {
                this.m_TipoPesoCalc = value;
                this.OnPropertyChanged("TipoPesoCalc");
            }
        }
        public int? PesoCalc
        {
            get => this.m_PesoCalc;
            set
            {
                this.m_PesoCalc = value;
                this.OnPropertyChanged("PesoCalc");
            }
        }
        public enumTabCTesta TabCTesta
        {
            get => this.m_TabCTesta;
            set
            {
                this.m_TabCTesta = value;
                this.OnPropertyChanged("TabCTesta");
            }
        }
        public enumTabPi TabPi
        {
            get => this.m_TabPi;
            set
            {
                this.m_TabPi = value;
                this.OnPropertyChanged("TabPi");
            }
        }
        public enumTabBMI TabBMI
        {
            get => this.m_TabBMI;
            set
            {
                this.m_TabBMI = value;
                this.OnPropertyChanged("TabBMI");
            }
        }
        public int? EquFab
        {
            get => this.m_EquFab;
            set
            {
                this.m_EquFab = value;
                this.OnPropertyChanged("EquFab");
            }
        }
        public int? GB
        {
            get => this.m_GB;
            set
            {
                this.m_GB = value;
                this.OnPropertyChanged("GB");
            }
        }
        public int? PH
        {
            get => this.m_PH;
            set
            {
                this.m_PH = value;
                this.OnPropertyChanged("PH");
            }
        }
        public int? VT_Sx
        {
            get => this.m_VT_Sx;
            set
            {
                this.m_VT_Sx = value;
                this.OnPropertyChanged("VT_Sx");
            }
        }
        public int? VT_Dx
        {
            get => this.m_VT_Dx;
            set
            {
                this.m_VT_Dx = value;
                this.OnPropertyChanged("VT_Dx");
            }
        }

        public string Nota
        {
            get => this.m_Nota;
            set
            {
                this.m_Nota = value;
                this.OnPropertyChanged("Nota");
            }
        }
        public int? IdLab
        {
            get => this.m_IdLab;
            set
            {
                this.m_IdLab = value;
                this.OnPropertyChanged("IdLab");
            }
        }
        /// <summary>
        /// Both BMI and VelocitaCrescita read Altezza, so a change here raises notices for both.
        /// </summary>
        public double? Altezza
        {
            get => this.m_Altezza;
            set
            {
                this.m_Altezza = value;
                this.OnPropertyChanged("Altezza");
                this.OnPropertyChanged("BMI");
                this.OnPropertyChanged("VelocitaCrescita");
            }
        }
        /// <summary>
        /// Peso feeds only BMI, so VelocitaCrescita is not raised here.
        /// </summary>
        public double? Peso
        {
            get => this.m_Peso;
            set
            {
                this.m_Peso = value;
                this.OnPropertyChanged("Peso");
                this.OnPropertyChanged("BMI");
            }
        }
        public double? CirconfTesta
        {
            get => this.m_CirconfTesta;
            set
            {
                this.m_CirconfTesta = value;
                this.OnPropertyChanged("CirconfTesta");
            }
        }

        /// <summary>
        /// Assigning a new list raises VelocitaCrescita. Adding items to the existing List raises
        /// nothing, because List&lt;T&gt; does not send change notices.
        /// </summary>
        public List<ValoriVisita> EsamiPrecedenti
        {
            get => this.m_EsamiPrecedenti;
            set
            {
                this.m_EsamiPrecedenti = value;
                this.OnPropertyChanged("EsamiPrecedenti");
                this.OnPropertyChanged("VelocitaCrescita");
            }
        }

        /// <summary>
        /// Returns null unless both Altezza and Peso are set. Otherwise Altezza is divided by 100
        /// and squared. For example, Altezza 175 gives 1.75² = 3.0625, and with Peso 70 the result
        /// is about 22.86. If Altezza is 0, the division yields infinity or NaN instead of an
        /// exception.
        /// </summary>
        public double? BMI
        {
            get
            {
                if (this.Altezza == null || this.Peso == null)
                {
                    return null;
                }

                double peso = this.Peso.HasValue ? this.Peso.Value : 0;
                double altezza = Math.Pow((this.Altezza.Value / 100), 2);

                double? bmi = peso / altezza;

                return bmi;
            }
        }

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
        /// Returns the height change per 365 days, measured against one earlier visit. It is null
        /// when there is no current Altezza, no earlier visit qualifies, or the elapsed time is not
        /// positive.
        /// </summary>
        public double? VelocitaCrescita
        {
            get
            {
                // Se non altezza corrente non va bene
                if (!this.Altezza.HasValue)
                {
                    return null;
                }

                // An earlier visit qualifies if it has a height and its date lies between one year
                // and four months before Data, both ends inclusive. Among those, ordering by date
                // and taking the last one picks the most recent.
                ValoriVisita esame_precedente = this.EsamiPrecedenti.Where(x => x.Altezza.HasValue && x.DataVisita <= this.Data.AddMonths(-4) && x.DataVisita >= this.Data.AddYears(-1)).OrderBy(x => x.DataVisita).LastOrDefault();

                // An earlier height of 15 or less is rejected, and the result is then null.
                if (esame_precedente == null || esame_precedente.Altezza <= 15 || !esame_precedente.Altezza.HasValue)
                {
                    return null;
                }

                TimeSpan delta_data = this.Data.Subtract(esame_precedente.DataVisita);
                // This check ensures the day count used as the divisor below is greater than zero.
                if (delta_data.TotalDays <= 0)
                {
                    return null;
                }

                // For example, a current Altezza of 110 against 104 recorded 146 days earlier
                // gives 6 / 146 × 365 = 15.
                double? vel_cresc = (this.Altezza - esame_precedente.Altezza) / (delta_data.TotalDays) * 365;

                return vel_cresc;
            }
        }
    }
}
