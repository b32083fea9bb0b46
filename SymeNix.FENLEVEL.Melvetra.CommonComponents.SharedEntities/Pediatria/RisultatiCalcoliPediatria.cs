/*
 * Collects the results of one evaluation: the age as an EtaPediatria, the BMI, z-score and
 * percentile pairs for CirconfTesta, Peso, Altezza, BMI and VelocitaCrescita, ideal weight and BMI
 * figures, a block of Cole values, three table selectors and a StatoNutrizionale. Every member is
 * nullable or a reference, so a fresh instance has nothing set, and a null means the value was not
 * assigned. Each setter writes the backing field and then calls the inherited OnPropertyChanged
 * with the property name. The class only stores values; it never derives one field from another.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    public class RisultatiCalcoliPediatria: Core.BaseClasses.BaseModel
    {
        /// <summary>
        /// The empty constructor raises no notifications, and every property starts as null until
        /// it is assigned.
        /// </summary>
        public RisultatiCalcoliPediatria()
        {
        }

        /// <summary>
        /// Holds a reference to the EtaPediatria object, not a copy. Later changes to that object's
        /// fields show through here without any EtaPediatria notification from this class. Its
        /// date-based constructor leaves every age field at 0 when the birth date is not before the
        /// visit date. The month-based constructor splits the total using 30-day months, so
        /// EtaPediatria(30.5) gives EtaAnni 2, EtaMesi 6 and EtaGiorni 15, and leaves DDN and
        /// DataVisita at DateTime.MinValue.
        /// </summary>
        private EtaPediatria m_EtaPediatria;
        public EtaPediatria EtaPediatria
        {
            get { return m_EtaPediatria; }
            set
            {
                this.m_EtaPediatria = value;
                this.OnPropertyChanged("EtaPediatria");
            }
        }

        /// <summary>
        /// BMI is stored as given; the class does not check it against zScoreBMI, PercentileBMI or
        /// the Cole values.
        /// </summary>
        private double? m_BMI;
        public double? BMI
        {
            get { return m_BMI; }
            set
            {
                this.m_BMI = value;
                this.OnPropertyChanged("BMI");
            }
        }

        /// <summary>
        /// The z-score and the percentile come in a pair for each measure but are set separately,
        /// so one can be non-null while the other is still null.
        /// </summary>
        private double? m_zScoreCirconfTesta;
        public double? zScoreCirconfTesta
        {
            get { return m_zScoreCirconfTesta; }
            set
            {
                this.m_zScoreCirconfTesta = value;
                this.OnPropertyChanged("zScoreCirconfTesta");
            }
        }

        /// <summary>
        /// Percentiles are plain doubles, and no range is enforced on them here.
        /// </summary>
        private double? m_PercentileCirconfTesta;
        public double? PercentileCirconfTesta
        {
            get { return m_PercentileCirconfTesta; }
            set
            {
                this.m_PercentileCirconfTesta = value;
                this.OnPropertyChanged("PercentileCirconfTesta");
            }
        }

        private double? m_zScorePeso;
        public double? zScorePeso
        {
            get { return m_zScorePeso; }
            set
            {
                this.m_zScorePeso = value;
                this.OnPropertyChanged("zScorePeso");
            }
        }

        private double? m_PercentilePeso;
        public double? PercentilePeso
        {
            get { return m_PercentilePeso; }
            set
            {
                this.m_PercentilePeso = value;
                this.OnPropertyChanged("PercentilePeso");
            }
        }

        private double? m_zScoreAltezza;
        public double? zScoreAltezza
        {
            get { return m_zScoreAltezza; }
            set
            {
                this.m_zScoreAltezza = value;
                this.OnPropertyChanged("zScoreAltezza");
            }
        }

        private double? m_PercentileAltezza;
        public double? PercentileAltezza
        {
            get { return m_PercentileAltezza; }
            set
            {
                this.m_PercentileAltezza = value;
                this.OnPropertyChanged("PercentileAltezza");
            }
        }

        /// <summary>
        /// EtaStaturaleMesi is a month count kept apart from EtaPediatria, and nothing here
        /// converts between the two. EtaPediatria(double) can split such a count into years, months
        /// and days if a caller needs that.
        /// </summary>
        private double? m_EtaStaturaleMesi;
        public double? EtaStaturaleMesi
        {
            get { return m_EtaStaturaleMesi; }
            set
            {
                this.m_EtaStaturaleMesi = value;
                this.OnPropertyChanged("EtaStaturaleMesi");
            }
        }

        /// <summary>
        /// PesoIdeale and the two EccDifPonderale values below are independent fields. A caller
        /// that updates one must update the others itself to keep them consistent.
        /// </summary>
        private double? m_PesoIdeale;
        public double? PesoIdeale
        {
            get { return m_PesoIdeale; }
            set
            {
                this.m_PesoIdeale = value;
                this.OnPropertyChanged("PesoIdeale");
            }
        }

        /// <summary>
        /// This pair differs only in its Perc and Kg suffix, and each half is assigned separately.
        /// </summary>
        private double? m_EccDifPonderalePerc;
        public double? EccDifPonderalePerc
        {
            get { return m_EccDifPonderalePerc; }
            set
            {
                this.m_EccDifPonderalePerc = value;
                this.OnPropertyChanged("EccDifPonderalePerc");
            }
        }

        private double? m_EccDifPonderaleKg;
        public double? EccDifPonderaleKg
        {
            get { return m_EccDifPonderaleKg; }
            set
            {
                this.m_EccDifPonderaleKg = value;
                this.OnPropertyChanged("EccDifPonderaleKg");
            }
        }


        /// <summary>
        /// zScoreBMI and PercentileBMI sit beside BMI, but this class does not derive them from it.
        /// </summary>
        private double? m_zScoreBMI;
        public double? zScoreBMI
        {
            get { return m_zScoreBMI; }
            set
            {
                this.m_zScoreBMI = value;
                this.OnPropertyChanged("zScoreBMI");
            }
        }

        private double? m_PercentileBMI;
        public double? PercentileBMI
        {
            get { return m_PercentileBMI; }
            set
            {
                this.m_PercentileBMI = value;
                this.OnPropertyChanged("PercentileBMI");
            }
        }

        /// <summary>
        /// BMIIdeale and PesoDaBMIIdeale are filled by callers, as PesoIdeale is; setting BMIIdeale
        /// does not recompute PesoDaBMIIdeale.
        /// </summary>
        private double? m_BMIIdeale;
        public double? BMIIdeale
        {
            get { return m_BMIIdeale; }
            set
            {
                this.m_BMIIdeale = value;
                this.OnPropertyChanged("BMIIdeale");
            }
        }

        private double? m_PesoDaBMIIdeale;
        public double? PesoDaBMIIdeale
        {
            get { return m_PesoDaBMIIdeale; }
            set
            {
                this.m_PesoDaBMIIdeale = value;
                this.OnPropertyChanged("PesoDaBMIIdeale");
            }
        }

        /// <summary>
        /// IndiceDiCole is a single value. The twelve Cole fields after it form six ColeBMI values
        /// and six ColePesoBMI values, paired by the same suffix: 25, 30, 35, 18_5, 17 and 16.
        /// </summary>
        private double? m_IndiceDiCole;
        public double? IndiceDiCole
        {
            get { return m_IndiceDiCole; }
            set
            {
                this.m_IndiceDiCole = value;
                this.OnPropertyChanged("IndiceDiCole");
            }
        }

        private double? m_ColeBMI25;
        public double? ColeBMI25
        {
            get { return m_ColeBMI25; }
            set
            {
                this.m_ColeBMI25 = value;
                this.OnPropertyChanged("ColeBMI25");
            }
        }

        private double? m_ColeBMI30;
        public double? ColeBMI30
        {
            get { return m_ColeBMI30; }
            set
            {
                this.m_ColeBMI30 = value;
                this.OnPropertyChanged("ColeBMI30");
            }
        }

        private double? m_ColeBMI35;
        public double? ColeBMI35
        {
            get { return m_ColeBMI35; }
            set
            {
                this.m_ColeBMI35 = value;
                this.OnPropertyChanged("ColeBMI35");
            }
        }

        private double? m_ColeBMI18_5;
        public double? ColeBMI18_5
        {
            get { return m_ColeBMI18_5; }
            set
            {
                this.m_ColeBMI18_5 = value;
                this.OnPropertyChanged("ColeBMI18_5");
            }
        }

        private double? m_ColeBMI17;
        public double? ColeBMI17
        {
            get { return m_ColeBMI17; }
            set
            {
                this.m_ColeBMI17 = value;
                this.OnPropertyChanged("ColeBMI17");
            }
        }

        private double? m_ColeBMI16;
        public double? ColeBMI16
        {
            get { return m_ColeBMI16; }
            set
            {
                this.m_ColeBMI16 = value;
                this.OnPropertyChanged("ColeBMI16");
            }
        }

        /// <summary>
        /// Each ColePesoBMI field matches the ColeBMI field with the same suffix. Adding a suffix
        /// means adding both fields, each with its own OnPropertyChanged literal.
        /// </summary>
        private double? m_ColePesoBMI25;
        public double? ColePesoBMI25
        {
            get { return m_ColePesoBMI25; }
            set
            {
                this.m_ColePesoBMI25 = value;
                this.OnPropertyChanged("ColePesoBMI25");
            }
        }

        private double? m_ColePesoBMI30;
        public double? ColePesoBMI30
        {
            get { return m_ColePesoBMI30; }
            set
            {
                this.m_ColePesoBMI30 = value;
                this.OnPropertyChanged("ColePesoBMI30");
            }
        }

        private double? m_ColePesoBMI35;
        public double? ColePesoBMI35
        {
            get { return m_ColePesoBMI35; }
            set
            {
                this.m_ColePesoBMI35 = value;
                this.OnPropertyChanged("ColePesoBMI35");
            }
        }

        private double? m_ColePesoBMI18_5;
        public double? ColePesoBMI18_5
        {
            get { return m_ColePesoBMI18_5; }
            set
            {
                this.m_ColePesoBMI18_5 = value;
                this.OnPropertyChanged("ColePesoBMI18_5");
            }
        }

        private double? m_ColePesoBMI17;
        public double? ColePesoBMI17
        {
            get { return m_ColePesoBMI17; }
            set
            {
                this.m_ColePesoBMI17 = value;
                this.OnPropertyChanged("ColePesoBMI17");
            }
        }

        private double? m_ColePesoBMI16;
        public double? ColePesoBMI16
        {
            get { return m_ColePesoBMI16; }
            set
            {
                this.m_ColePesoBMI16 = value;
                this.OnPropertyChanged("ColePesoBMI16");
            }
        }


        /// <summary>
        /// Three independent enumIdTipoTabella selectors, one each for CTesta, PI and BMI. Because
        /// they are nullable, an unset choice is distinct from every enum member.
        /// </summary>
        private enumIdTipoTabella? m_curTabellaCTesta;
        public enumIdTipoTabella? curTabellaCTesta
        {
            get { return m_curTabellaCTesta; }
            set
            {
                // The notification is raised after the field changes, so a handler that reads
                // curTabellaCTesta gets the new selection.
                this.m_curTabellaCTesta = value;
                this.OnPropertyChanged("curTabellaCTesta");
            }
        }


        private enumIdTipoTabella? m_curTabellaPI;
        public enumIdTipoTabella? curTabellaPI
        {
            get { return m_curTabellaPI; }
            set
            {
                this.m_curTabellaPI = value;
                this.OnPropertyChanged("curTabellaPI");
            }
        }



        private enumIdTipoTabella? m_curTabellaBMI;
        public enumIdTipoTabella? curTabellaBMI
        {
            get { return m_curTabellaBMI; }
            set
            {
                this.m_curTabellaBMI = value;
                this.OnPropertyChanged("curTabellaBMI");
            }
        }



        /// <summary>
        /// The VelocitaCrescita pair follows the same percentile and z-score pattern as the other
        /// measures and stays null until it is assigned.
        /// </summary>
        private double? m_PercentileVelocitaCrescita;
        public double? PercentileVelocitaCrescita
        {
            get { return m_PercentileVelocitaCrescita; }
            set
            {
                this.m_PercentileVelocitaCrescita = value;
                this.OnPropertyChanged("PercentileVelocitaCrescita");
            }
        }

        private double? m_zScoreVelocitaCrescita;
        public double? zScoreVelocitaCrescita
        {
            get { return m_zScoreVelocitaCrescita; }
            set
            {
                this.m_zScoreVelocitaCrescita = value;
                this.OnPropertyChanged("zScoreVelocitaCrescita");
            }
        }


        /// <summary>
        /// Nullable, so an unset status is distinct from every enumStatoNutrizionale member,
        /// including the one whose value is 0.
        /// </summary>
        private enumStatoNutrizionale? m_StatoNutrizionale;
        public enumStatoNutrizionale? StatoNutrizionale
        {
            get { return m_StatoNutrizionale; }
            set
            {
                this.m_StatoNutrizionale = value;
                this.OnPropertyChanged("StatoNutrizionale");
            }
        }


    }
}
