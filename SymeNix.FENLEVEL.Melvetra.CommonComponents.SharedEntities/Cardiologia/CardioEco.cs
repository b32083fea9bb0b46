/*
 * Holds the values of one echocardiography report as a bindable model. Stored measurements raise
 * change notifications, and derived values are computed each time they are read. Weight, height,
 * BSA and BMI are Esami.Esame objects, and all four send their PropertyChanged events to one
 * handler. A weight or height change recomputes BMI and BSA, and a Valore change on the entry with
 * id -1286 re-raises the BSA-indexed properties. Each setter also raises the names of the derived
 * properties that read it, so bound views re-read them. Massa is the exception: reading it also
 * writes Massa_mmmq, so that value moves only when something reads Massa.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using System;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia
{
    /// <summary>
    /// Derives from BaseModel. Every setter here calls its OnPropertyChanged after storing the
    /// value. Derived properties have no backing field and refresh only when their names are
    /// raised.
    /// </summary>
    public class CardioEco : BaseModel
    {
        private int m_IdSPD;

        public int IdSPD
        {
            get { return m_IdSPD; }
            set { m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }

        private int m_IdAna;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        /// <summary>
        /// Kept apart from the four Esami.Esame values below; no handler in this class listens to
        /// its changes.
        /// </summary>
        private EsameStrumentale m_Esame;

        public EsameStrumentale Esame
        {
            get { return m_Esame; }
            set { m_Esame = value; OnPropertyChanged("Esame"); }
        }
        /// <summary>
        /// Assigns through the properties, not the fields, so each new Esami.Esame gets the handler
        /// attached. Assigning the fields directly would leave BMI and BSA without any recompute.
        /// </summary>
        public CardioEco()
        {
            Peso = new Esami.Esame();
            Altezza = new Esami.Esame();
            BSA = new Esami.Esame();
            BMI = new Esami.Esame();
        }
        /// <summary>
        /// Peso, Altezza, BSA and BMI are written as Esami.Esame because inside this class the
        /// simple name Esame resolves to the EsameStrumentale property.
        /// </summary>
        private Esami.Esame m_Peso;

        public Esami.Esame Peso
        {
            get { return m_Peso; }
            set
            {
                m_Peso = value;
                OnPropertyChanged("Peso");
                // Removing before adding leaves a single registration when the same instance is
                // assigned again. The setter needs a non-null value, since it dereferences the new
                // instance right away.
                m_Peso.PropertyChanged -= new PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_Peso.PropertyChanged += new PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        public Esami.Esame m_Altezza;

        public Esami.Esame Altezza
        {
            get { return m_Altezza; }
            set
            {
                m_Altezza = value;
                OnPropertyChanged("Altezza");
                m_Altezza.PropertyChanged -= new PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_Altezza.PropertyChanged += new PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        public Esami.Esame m_BSA;

        public Esami.Esame BSA
        {
            get { return m_BSA; }
            set
            {
                // BSA and BMI carry the same handler. Their own Valore changes, including the ones
                // the handler writes, come back into m_Esame_PropertyChanged with that instance as
                // sender.
                m_BSA = value;
                OnPropertyChanged("BSA");
                m_BSA.PropertyChanged -= new PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_BSA.PropertyChanged += new PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        public Esami.Esame m_BMI;
        public Esami.Esame BMI
        {
            get { return m_BMI; }
            set
            {
                m_BMI = value;
                OnPropertyChanged("BMI");
                m_BMI.PropertyChanged -= new PropertyChangedEventHandler(m_Esame_PropertyChanged);
                m_BMI.PropertyChanged += new PropertyChangedEventHandler(m_Esame_PropertyChanged);
            }
        }

        /// <summary>
        /// Reacts only to Valore changes on Esami.Esame senders and picks its work from the
        /// sender's IdValore. Ids not listed fall through the switch and do nothing.
        /// </summary>
        private void m_Esame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other properties are ignored. A sender's IdValore must therefore already
            // be set when its Valore changes, or no branch runs for that change.
            if (e.PropertyName != "Valore")
                return;
            // A sender of any other type is skipped without error.
            Esami.Esame item = sender as Esami.Esame;
            if (item == null) return;

            switch (item.IdValore)
            {

                // The indexed getters read BSA.Valore at the moment they are called. Raising their
                // names is therefore enough to refresh them, apart from the stored mass ratio
                // handled just below.
                case -1286:
                    OnPropertyChanged("RadiceAortica_mmmq");
                    OnPropertyChanged("AtrioSn_mmmq");
                    OnPropertyChanged("Setto_mmmq");
                    OnPropertyChanged("ParetePosteriore_mmmq");
                    // Massa_mmmq is stored, not computed on read. Reading Massa recomputes it
                    // from the new BSA value and raises its notification.
                    _ = Massa;
                    OnPropertyChanged("Massa_mmmq");

                    OnPropertyChanged("VTDVSx_mlmq");
                    OnPropertyChanged("VTSVSx_mlmq");
                    OnPropertyChanged("VolumeASx_mlmq");
                    OnPropertyChanged("AortaAsc_mmmq");
                    OnPropertyChanged("AortaArco_mmmq");
                    OnPropertyChanged("Aortadisc_mmmq");
                    OnPropertyChanged("AtrioDx_mlmq");
                    OnPropertyChanged("MPHTArea");
                    OnPropertyChanged("AreaAo_cmqmq");

                    break;

                // Weight and height share one branch, so a change to either one recomputes both
                // derived values from the current pair.
                case -674: //Peso
                case -673: //Altezza
                    // Both values must be present. If either is cleared, BMI and BSA are cleared
                    // too rather than kept from an older pair.
                    if (m_Altezza.Valore != null && m_Peso.Valore != null)
                    {

                        // Height is divided by 100 before squaring. Example: weight 70 and height
                        // 175 give 70 / 1.75² = 70 / 3.0625 ≈ 22.86. A height of 0 gives infinity
                        // instead of an error, because double division does not throw.
                        m_BMI.Valore = m_Peso.Valore / (Math.Pow(m_Altezza.Valore.Value / 100, 2));
                        // Square root of height × weight / 3600, with height not rescaled. Same
                        // example: sqrt(175 × 70 / 3600) = sqrt(3.403) ≈ 1.845. Storing this value
                        // fires the BSA object's own Valore notification.
                        m_BSA.Valore = Math.Sqrt(m_Altezza.Valore.Value * m_Peso.Valore.Value / 3600);

                    }
                    else
                    {
                        m_BMI.Valore = null;
                        m_BSA.Valore = null;
                    }
                    break;
            }
        }

        public bool m_ValoriEsamiModificati;

        public bool ValoriEsamiModificati
        {
            get { return m_ValoriEsamiModificati; }
            set { m_ValoriEsamiModificati = value; OnPropertyChanged("ValoriEsamiModificati"); }
        }


        //Dati principali
        private string m_Indicazione;

        public string Indicazione
        {
            get { return m_Indicazione; }
            set { m_Indicazione = value; OnPropertyChanged("Indicazione"); }
        }

        /// <summary>
        /// Coded answer held as a nullable Int16, so an unanswered field stays null; this class
        /// does not interpret the codes.
        /// </summary>
        private Int16? m_Ritmo;

        public Int16? Ritmo
        {
            get { return m_Ritmo; }
            set { m_Ritmo = value; OnPropertyChanged("Ritmo"); }
        }

        private Int16? m_QualitaEsame;

        public Int16? QualitaEsame
        {
            get { return m_QualitaEsame; }
            set { m_QualitaEsame = value; OnPropertyChanged("QualitaEsame"); }
        }


        //Dimensioni Cavità
        private double? m_RadiceAortica_mm;

        public double? RadiceAortica_mm
        {
            get { return m_RadiceAortica_mm; }
            set
            {
                // Raising the indexed name keeps RadiceAortica_mmmq current in bound views. Each
                // stored measurement that has an indexed counterpart follows this same pattern.
                m_RadiceAortica_mm = value;
                OnPropertyChanged("RadiceAortica_mm");
                OnPropertyChanged("RadiceAortica_mmmq");
            }
        }

        private double? m_AtrioSn_mm;

        public double? AtrioSn_mm
        {
            get { return m_AtrioSn_mm; }
            set
            {
                m_AtrioSn_mm = value;
                OnPropertyChanged("AtrioSn_mm");
                OnPropertyChanged("AtrioSn_mmmq");
            }
        }

        private double? m_DTDVSx_mm;

        public double? DTDVSx_mm
        {
            get { return m_DTDVSx_mm; }
            set
            {
                // Four derived values read this diameter: both diameter-based percentages, its
                // indexed ratio and Massa. Reading Massa in turn rewrites Massa_mmmq.
                m_DTDVSx_mm = value;
                OnPropertyChanged("DTDVSx_mm");
                OnPropertyChanged("FrazioneEiezioneTeic");
                OnPropertyChanged("Accorciamento");

                OnPropertyChanged("DTDVSx_mmmq");
                OnPropertyChanged("Massa");
            }
        }

        private double? m_DTSVSx;

        public double? DTSVSx
        {
            get { return m_DTSVSx; }
            set
            {
                // Only the two diameter-based percentages read this value, so only they are
                // re-raised besides its own name.
                m_DTSVSx = value;
                OnPropertyChanged("DTSVSx");
                OnPropertyChanged("FrazioneEiezioneTeic");
                OnPropertyChanged("Accorciamento");
            }
        }

        /// <summary>
        /// Turns each diameter from mm into cm and estimates a volume as 7 / (2.4 + D) × D³. It
        /// then returns (diastolic volume − systolic volume) / diastolic volume × 100.
        /// </summary>
        public double? FrazioneEiezioneTeic
        {
            get
            {
                if (DTDVSx_mm == null || DTSVSx == null) return null;
                // Example: 50 mm gives D = 5 and 7 / 7.4 × 125 ≈ 118.24; 32 mm gives 7 / 5.6 ×
                // 32.768 ≈ 40.96. The result is 77.28 / 118.24 × 100 ≈ 65.4.
                double? n1 = (7 / (2.4 + (DTDVSx_mm / 10))) * (Math.Pow(((double)DTDVSx_mm / 10), 3));
                double? n2 = (7 / (2.4 + (DTSVSx / 10))) * (Math.Pow(((double)DTSVSx / 10), 3));
                double? dividend = n1 - n2;
                double? divisor = n1;

                // A zero diastolic diameter makes n1 zero, so the division below yields infinity
                // or NaN rather than null.
                if (dividend == null || divisor == null) return null;

                double? _div = dividend / divisor;
                return _div == null ? null : (double?)_div * 100;
            }
        }

        public double? Accorciamento
        {
            get
            {
                /*        
                              (DTDVSx_mm-DTSVSx)/DTDVSx_mm*100
                                  */
                if (DTDVSx_mm == null || DTSVSx == null) return null;
                // Example: 50 and 32 mm give 18 / 50 × 100 = 36. A systolic value larger than the
                // diastolic one gives a negative percentage. A zero diastolic diameter gives
                // infinity or NaN.
                double? _dividend = (DTDVSx_mm - DTSVSx);
                double? _div = _dividend / DTDVSx_mm;
                return _div == null ? null : (double?)_div * 100;
            }
        }

        private double? m_Setto_mm;

        public double? Setto_mm
        {
            get { return m_Setto_mm; }
            set { m_Setto_mm = value; OnPropertyChanged("Setto_mm"); OnPropertyChanged("Massa"); OnPropertyChanged("Setto_mmmq"); }
        }

        private double? m_ParetePosteriore_mm;

        public double? ParetePosteriore_mm
        {
            get { return m_ParetePosteriore_mm; }
            // The setters for posterior wall, septum and diastolic diameter all notify "Massa",
            // so a change to any of them prompts a re-read of Massa and of the indexed mass.
            set { m_ParetePosteriore_mm = value; OnPropertyChanged("ParetePosteriore_mm"); OnPropertyChanged("Massa"); OnPropertyChanged("ParetePosteriore_mmmq"); }
        }

        /// <summary>
        /// Adds the diastolic diameter, septum and posterior wall and converts the sum from mm to
        /// cm. It subtracts the cubed cavity from the cubed total, scales by 1.04 and 0.8, then
        /// adds 0.6.
        /// </summary>
        public double? Massa
        {
            get
            {
                if (ParetePosteriore_mm == null || DTDVSx_mm == null || Setto_mm == null) return null;

                // Example: 50 + 10 + 10 = 70 mm, so 7³ = 343 and 5³ = 125. That gives 1.04 × 218 ×
                // 0.8 + 0.6 ≈ 181.98.
                double? n1 = (DTDVSx_mm + Setto_mm + ParetePosteriore_mm);
                double? n2 = Math.Pow((double)n1 / 10, 3);
                double? n3 = Math.Pow((double)DTDVSx_mm / 10, 3);
                
                double? mul = 1.04 * (n2 - n3) * 0.8 + 0.6;

                double? _mass = mul.Value;
                // Reading has a side effect: it stores the mass divided by BSA.Valore through the
                // setter, which raises Massa_mmmq. With the example and BSA 1.845 this is ≈ 98.6;
                // a null BSA stores null.
                Massa_mmmq = _mass == null ? null : (double?)_mass / BSA.Valore;
                return mul;
            }
        }
        private double? m_TAPSE;

        public double? TAPSE
        {
            get { return m_TAPSE; }
            set { m_TAPSE = value; OnPropertyChanged("TAPSE"); }
        }


        #region MMQ
        /// <summary>
        /// Divides the stored measurement by BSA.Valore at read time and returns null when either
        /// one is missing. The other computed ratios below have the same shape. Example: 35 mm with
        /// BSA 1.845 gives ≈ 18.97; a BSA of 0 gives infinity.
        /// </summary>
        public double? RadiceAortica_mmmq
        {
            get
            {
                if (RadiceAortica_mm == null || BSA.Valore == null) return null;
                double? _ratio = RadiceAortica_mm / BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        public double? AtrioSn_mmmq
        {
            get
            {
                if (AtrioSn_mm == null || BSA.Valore == null) return null;
                double? _ratio = AtrioSn_mm / BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        /// <summary>
        /// DTDVSx_mmmq is not in the BSA refresh list. Screens showing it are not told when BSA
        /// changes.
        /// </summary>
        public double? DTDVSx_mmmq
        {
            get
            {
                if (DTDVSx_mm == null || BSA.Valore == null) return null;
                double? _ratio = DTDVSx_mm / BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        public double? Setto_mmmq
        {
            get
            {
                if (Setto_mm == null || BSA.Valore == null) return null;
                double? _ratio = Setto_mm / BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        public double? ParetePosteriore_mmmq
        {
            get
            {
                if (ParetePosteriore_mm == null || BSA.Valore == null) return null;
                double? _ratio = ParetePosteriore_mm / BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        private double? m_Massa_mmmq;


        /// <summary>
        /// Its public setter lets other code overwrite the value, but the next read of Massa
        /// replaces it.
        /// </summary>
        public double? Massa_mmmq
        {
            get { return m_Massa_mmmq; }
            set{m_Massa_mmmq = value; OnPropertyChanged("Massa_mmmq");}
        }
        #endregion MMQ

        //Funzione globale e regionale

        private double? m_VTDVSx;

        public double? VTDVSx
        {

            get { return m_VTDVSx; }
            set
            {
                // Feeds the volume-based percentage and its own indexed ratio, so both names are
                // raised with it.
                m_VTDVSx = value;
                OnPropertyChanged("VTDVSx");
                OnPropertyChanged("FrazioneEiezioneSimp");
                OnPropertyChanged("VTDVSx_mlmq");
            }
        }

        private double? m_VTSVSx;

        public double? VTSVSx
        {
            get { return m_VTSVSx; }
            set
            {
                m_VTSVSx = value;
                OnPropertyChanged("VTSVSx");
                OnPropertyChanged("FrazioneEiezioneSimp");
                OnPropertyChanged("VTSVSx_mlmq");
            }
        }

        /// <summary>
        /// Example: 120 and 50 give (120 − 50) / 120 × 100 ≈ 58.3. Both operands are cast to
        /// double, so a zero end-diastolic volume yields infinity or NaN rather than an exception.
        /// </summary>
        public double? FrazioneEiezioneSimp
        {
            get
            {
                if (VTDVSx == null || VTSVSx == null) return null;
                double? n1 = VTDVSx - VTSVSx;
                double? n2 = VTDVSx;
                double? div = (double)n1 / (double)n2;

                return div == null ? null : (double?)div * 100;
            }
        }

        private double? m_VolumeASx_ml;

        public double? VolumeASx_ml
        {
            get { return m_VolumeASx_ml; }
            set { m_VolumeASx_ml = value; OnPropertyChanged("VolumeASx_ml"); OnPropertyChanged("VolumeASx_mlmq"); }
        }


        //Struttura maggiore cardiaca
        private double? m_Aorta_Asc;

        public double? Aorta_Asc
        {
            get { return m_Aorta_Asc; }
            set { m_Aorta_Asc = value; OnPropertyChanged("Aorta_Asc"); OnPropertyChanged("AortaAsc_mmmq"); }
        }

        private double? m_Aorta_Arco;

        public double? Aorta_Arco
        {
            get { return m_Aorta_Arco; }
            set { m_Aorta_Arco = value; OnPropertyChanged("Aorta_Arco"); OnPropertyChanged("AortaArco_mmmq"); }
        }

        private double? m_Aorta_disc;

        public double? Aorta_disc
        {
            get { return m_Aorta_disc; }
            set { m_Aorta_disc = value; OnPropertyChanged("Aorta_disc"); OnPropertyChanged("Aortadisc_mmmq"); }
        }

        private double? m_AtrioDx_ml;

        public double? AtrioDx_ml
        {
            get { return m_AtrioDx_ml; }
            set { m_AtrioDx_ml = value; OnPropertyChanged("AtrioDx_ml"); OnPropertyChanged("AtrioDx_mlmq"); }
        }

        /// <summary>
        /// No derived property reads VentricoloDx, VenaCava or Collassabilita, so their setters
        /// raise only their own names.
        /// </summary>
        private double? m_VentricoloDx;

        public double? VentricoloDx
        {
            get { return m_VentricoloDx; }
            set { m_VentricoloDx = value; OnPropertyChanged("VentricoloDx"); }
        }

        private double? m_VenaCava;

        public double? VenaCava
        {
            get { return m_VenaCava; }
            set { m_VenaCava = value; OnPropertyChanged("VenaCava"); }
        }

        private double? m_Collassabilita;

        public double? Collassabilita
        {
            get { return m_Collassabilita; }
            set { m_Collassabilita = value; OnPropertyChanged("Collassabilita"); }
        }

        private Int16? m_Masse;

        public Int16? Masse
        {
            get { return m_Masse; }
            set { m_Masse = value; OnPropertyChanged("Masse"); }
        }

        private Int16? m_Versamento;

        public Int16? Versamento
        {
            get { return m_Versamento; }
            set { m_Versamento = value; OnPropertyChanged("Versamento"); }
        }


        //Patologia segmentale 
        #region MMQ
        public double? VTDVSx_mlmq
        {
            get
            {
                if (VTDVSx == null || BSA.Valore == null) return null;
                double? _ratio = (double)VTDVSx / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        public double? VTSVSx_mlmq
        {
            get
            {
                if (VTSVSx == null || BSA.Valore == null) return null;
                double? _ratio = (double)VTSVSx / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        public double? VolumeASx_mlmq
        {
            get
            {
                if (VolumeASx_ml == null || BSA.Valore == null) return null;
                double? _ratio = (double)VolumeASx_ml / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        public double? AortaAsc_mmmq
        {
            get
            {
                if (Aorta_Asc == null || BSA.Valore == null) return null;
                double? _ratio = (double)Aorta_Asc / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        public double? AortaArco_mmmq
        {
            get
            {
                if (Aorta_Arco == null || BSA.Valore == null) return null;
                double? _ratio = (double)Aorta_Arco / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        public double? Aortadisc_mmmq
        {
            get
            {
                if (Aorta_disc == null || BSA.Valore == null) return null;
                double? _ratio = (double)Aorta_disc / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        public double? AtrioDx_mlmq
        {
            get
            {
                if (AtrioDx_ml == null || BSA.Valore == null) return null;
                double? _ratio = (double)AtrioDx_ml / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }
        #endregion MMQ
        /// <summary>
        /// Each segment score is stored and notified on its own, and no derived value in this class
        /// reads any of them. A new segment therefore needs only one more field and property of the
        /// same shape.
        /// </summary>
        private Int16? m_CinesiSivAntBasale;

        public Int16? CinesiSivAntBasale
        {
            get { return m_CinesiSivAntBasale; }
            set { m_CinesiSivAntBasale = value; OnPropertyChanged("CinesiSivAntBasale"); }
        }

        private Int16? m_CinesiSivInfBasale;

        public Int16? CinesiSivInfBasale
        {
            get { return m_CinesiSivInfBasale; }
            set { m_CinesiSivInfBasale = value; OnPropertyChanged("CinesiSivInfBasale"); }
        }

        private Int16? m_CinesiPareteInfBasale;

        public Int16? CinesiPareteInfBasale
        {
            get { return m_CinesiPareteInfBasale; }
            set { m_CinesiPareteInfBasale = value; OnPropertyChanged("CinesiPareteInfBasale"); }
        }

        private Int16? m_CinesiPareteInfLatBasale;

        public Int16? CinesiPareteInfLatBasale
        {
            get { return m_CinesiPareteInfLatBasale; }
            set { m_CinesiPareteInfLatBasale = value; OnPropertyChanged("CinesiPareteInfLatBasale"); }
        }

        private Int16? m_CinesiPareteAntBasale;

        public Int16? CinesiPareteAntBasale
        {
            get { return m_CinesiPareteAntBasale; }
            set { m_CinesiPareteAntBasale = value; OnPropertyChanged("CinesiPareteAntBasale"); }
        }

        private Int16? m_CinesiPareteLatBasale;

        public Int16? CinesiPareteLatBasale
        {
            get { return m_CinesiPareteLatBasale; }
            set { m_CinesiPareteLatBasale = value; OnPropertyChanged("CinesiPareteLatBasale"); }
        }

        private Int16? m_CinesiSivAntMedio;

        public Int16? CinesiSivAntMedio
        {
            get { return m_CinesiSivAntMedio; }
            set { m_CinesiSivAntMedio = value; OnPropertyChanged("CinesiSivAntMedio"); }
        }

        private Int16? m_CinesiSivInfMedio;

        public Int16? CinesiSivInfMedio
        {
            get { return m_CinesiSivInfMedio; }
            set { m_CinesiSivInfMedio = value; OnPropertyChanged("CinesiSivInfMedio"); }
        }

        private Int16? m_CinesiPareteInfMedio;

        public Int16? CinesiPareteInfMedio
        {
            get { return m_CinesiPareteInfMedio; }
            set { m_CinesiPareteInfMedio = value; OnPropertyChanged("CinesiPareteInfMedio"); }
        }

        private Int16? m_CinesiPareteInfLatMedio;

        public Int16? CinesiPareteInfLatMedio
        {
            get { return m_CinesiPareteInfLatMedio; }
            set { m_CinesiPareteInfLatMedio = value; OnPropertyChanged("CinesiPareteInfLatMedio"); }
        }

        private Int16? m_CinesiPareteAntMedio;

        public Int16? CinesiPareteAntMedio
        {
            get { return m_CinesiPareteAntMedio; }
            set { m_CinesiPareteAntMedio = value; OnPropertyChanged("CinesiPareteAntMedio"); }
        }

        private Int16? m_CinesiPareteLatMedio;

        public Int16? CinesiPareteLatMedio
        {
            get { return m_CinesiPareteLatMedio; }
            set { m_CinesiPareteLatMedio = value; OnPropertyChanged("CinesiPareteLatMedio"); }
        }

        private Int16? m_CinesiSivAntApice;

        public Int16? CinesiSivAntApice
        {
            get { return m_CinesiSivAntApice; }
            set { m_CinesiSivAntApice = value; OnPropertyChanged("CinesiSivAntApice"); }
        }


        private Int16? m_CinesiPareteInfApice;

        public Int16? CinesiPareteInfApice
        {
            get { return m_CinesiPareteInfApice; }
            set { m_CinesiPareteInfApice = value; OnPropertyChanged("CinesiPareteInfApice"); }
        }

        private Int16? m_CinesiPareteAntApice;

        public Int16? CinesiPareteAntApice
        {
            get { return m_CinesiPareteAntApice; }
            set { m_CinesiPareteAntApice = value; OnPropertyChanged("CinesiPareteAntApice"); }
        }

        private Int16? m_CinesiPareteLatApice;

        public Int16? CinesiPareteLatApice
        {
            get { return m_CinesiPareteLatApice; }
            set { m_CinesiPareteLatApice = value; OnPropertyChanged("CinesiPareteLatApice"); }
        }


        //Patologia valvolare
        private Int16? m_InsufficienzaMitrale;

        public Int16? InsufficienzaMitrale
        {
            get { return m_InsufficienzaMitrale; }
            set { m_InsufficienzaMitrale = value; OnPropertyChanged("InsufficienzaMitrale"); }
        }

        private Int16? m_AlterazioneDiastolica;

        public Int16? AlterazioneDiastolica
        {
            get { return m_AlterazioneDiastolica; }
            set { m_AlterazioneDiastolica = value; OnPropertyChanged("AlterazioneDiastolica"); }
        }

        private string m_ProtesiMitralica;

        public string ProtesiMitralica
        {
            get { return m_ProtesiMitralica; }
            set { m_ProtesiMitralica = value; OnPropertyChanged("ProtesiMitralica"); }
        }

        /// <summary>
        /// Among the mitral values only MPHT has an indexed counterpart, so its setter also raises
        /// MPHTArea.
        /// </summary>
        private double? m_MPHT;

        public double? MPHT
        {
            get { return m_MPHT; }
            set { m_MPHT = value; OnPropertyChanged("MPHT");
            OnPropertyChanged("MPHTArea"); }
        }

        private double? m_MGmedio;

        public double? MGmedio
        {
            get { return m_MGmedio; }
            set { m_MGmedio = value; OnPropertyChanged("MGmedio"); }
        }

        private double? m_MEA;

        public double? MEA
        {
            get { return m_MEA; }
            set { m_MEA = value; OnPropertyChanged("MEA"); }
        }

        private double? m_MEE;

        public double? MEE
        {
            get { return m_MEE; }
            set { m_MEE = value; OnPropertyChanged("MEE"); }
        }

        private double? m_MDT;

        public double? MDT
        {
            get { return m_MDT; }
            set { m_MDT = value; OnPropertyChanged("MDT"); }
        }


        #region MMQ
        /// <summary>
        /// Raised both by MPHT's setter and by the handler's -1286 branch, so it follows changes on
        /// either side of the division.
        /// </summary>
        public double? MPHTArea
        {
            get
            {
                if (MPHT == null || BSA.Valore == null) return null;
                double? _ratio = (double)MPHT / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        #endregion MMQ




        //Aorta Toracordiscendente

        private Int16? m_InsufficienzaAorta;

        public Int16? InsufficienzaAorta
        {
            get { return m_InsufficienzaAorta; }
            set { m_InsufficienzaAorta = value; OnPropertyChanged("InsufficienzaAorta"); }
        }

        private string m_ProtesiAortica;

        public string ProtesiAortica
        {
            get { return m_ProtesiAortica; }
            set { m_ProtesiAortica = value; OnPropertyChanged("ProtesiAortica"); }
        }

        private double? m_AoGmax;

        public double? AoGmax
        {
            get { return m_AoGmax; }
            set { m_AoGmax = value; OnPropertyChanged("AoGmax"); }
        }

        private double? m_AoGMedio;

        public double? AoGMedio
        {
            get { return m_AoGMedio; }
            set { m_AoGMedio = value; OnPropertyChanged("AoGMedio"); }
        }

        private double? m_AreaAo_cmq;

        public double? AreaAo_cmq
        {
            get { return m_AreaAo_cmq; }
            set { m_AreaAo_cmq = value; OnPropertyChanged("AreaAo_cmq"); OnPropertyChanged("AreaAo_cmqmq"); }
        }

        /// <summary>
        /// Example: 1.2 with BSA 1.845 gives ≈ 0.65. Like MPHTArea, it is raised by its own setter
        /// and by the -1286 branch.
        /// </summary>
        public double? AreaAo_cmqmq
        {
            get
            {
                if (AreaAo_cmq == null || BSA.Valore == null) return null;
                double? _ratio = (double)AreaAo_cmq / (double)BSA.Valore;
                return _ratio == null ? null : _ratio;
            }
        }

        //Valvola tricuspide
        private double? m_PHT;

        /// <summary>
        /// Stored apart from MPHT, with no indexed counterpart and no derived property reading it.
        /// </summary>
        public double? PHT
        {
            get { return m_PHT; }
            set { m_PHT = value; OnPropertyChanged("PHT"); }
        }

        private double? m_DiametroVC;

        public double? DiametroVC
        {
            get { return m_DiametroVC; }
            set { m_DiametroVC = value; OnPropertyChanged("DiametroVC"); }
        }

        //Pressione enetropolmonare
        private Int16? m_InsufficienzaTricuspide;

        public Int16? InsufficienzaTricuspide
        {
            get { return m_InsufficienzaTricuspide; }
            set { m_InsufficienzaTricuspide = value; OnPropertyChanged("InsufficienzaTricuspide"); }
        }

        private double? m_TrGMaxInsufficiente;

        public double? TrGMaxInsufficiente
        {
            get { return m_TrGMaxInsufficiente; }
            set { m_TrGMaxInsufficiente = value; OnPropertyChanged("TrGMaxInsufficiente"); }
        }

        private double? m_TrGMedio;

        public double? TrGMedio
        {
            get { return m_TrGMedio; }
            set { m_TrGMedio = value; OnPropertyChanged("TrGMedio"); }
        }

        /// <summary>
        /// Stored as entered; nothing in this class derives it from TrGMaxInsufficiente or any
        /// other gradient.
        /// </summary>
        private double? m_PAPS;

        public double? PAPS
        {
            get { return m_PAPS; }
            set { m_PAPS = value; OnPropertyChanged("PAPS"); }
        }

        private Int16? m_InsufficienzaPolmonare;

        public Int16? InsufficienzaPolmonare
        {
            get { return m_InsufficienzaPolmonare; }
            set { m_InsufficienzaPolmonare = value; OnPropertyChanged("InsufficienzaPolmonare"); }
        }

        private double? m_PGmax;

        public double? PGmax
        {
            get { return m_PGmax; }
            set { m_PGmax = value; OnPropertyChanged("PGmax"); }
        }

        private double? m_PGmedio;

        public double? PGmedio
        {
            get { return m_PGmedio; }
            set { m_PGmedio = value; OnPropertyChanged("PGmedio"); }
        }

        private double? m_PA1;

        public double? PA1
        {
            get { return m_PA1; }
            set { m_PA1 = value; OnPropertyChanged("PA1"); }
        }

        private double? m_PA2;

        public double? PA2
        {
            get { return m_PA2; }
            set { m_PA2 = value; OnPropertyChanged("PA2"); }
        }

        /// <summary>
        /// None of the formulas above read this value, so its setter raises only its own name.
        /// </summary>
        private double? m_Fc;

        public double? Fc
        {
            get { return m_Fc; }
            set { m_Fc = value; OnPropertyChanged("Fc"); }
        }

    }
}
