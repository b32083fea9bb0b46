/*
 * Holds the data of one dietitian assessment as a tree of bindable models: a root Dietista links
 * one object for each of its four sections (Generale, Indagine, Comportamento, Diagnosi) plus a
 * list of DietistaAllergiaIntolleranza entries. Every property follows one pattern: the setter
 * stores the value in its backing field, then calls the inherited OnPropertyChanged with the
 * property name as a literal string. No setter compares the old and new values, so assigning the
 * same value still raises the notification. Each section repeats IdAna, Data and IdScheda on its
 * own, and nothing here keeps those copies in step. The only logic lives in
 * DietistaAllergiaIntolleranza, whose read-only flags classify an entry by which of its ids are
 * non-zero.
 */
using System;
using System.Collections.ObjectModel;
using _Core = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

using _D = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    #region Dietista
    /// <summary>
    /// Root of the tree. It has no constructor, so on a new instance all four section references
    /// and AllergieIntolleranze are null until assigned; code that reads Generale.IdAna or
    /// AllergieIntolleranze.Count on a fresh object gets a NullReferenceException.
    /// </summary>
    public class Dietista : _Core.BaseClasses.BaseModel 
    {
        #region Campi
        private DietistaGenerale m_Generale;
        /// <summary>
        /// Replacing the section object raises the notification for Generale only. Edits made
        /// inside the section raise notifications on that section's own PropertyChanged, not on
        /// Dietista, so a listener attached only to the root does not see them.
        /// </summary>
        public DietistaGenerale Generale
        {
            get { return m_Generale; }
            set
            { 
                m_Generale = value;
                this.OnPropertyChanged("Generale");
            }
        }

        private DietistaIndagine m_Indagine;
        public DietistaIndagine Indagine
        {
            get { return m_Indagine; }
            set
            { 
                m_Indagine = value;
                this.OnPropertyChanged("Indagine");
            }
        }

        private DietistaComportamento m_Comportamento;
        public DietistaComportamento Comportamento
        {
            get { return m_Comportamento; }
            set
            {
                m_Comportamento = value;
                this.OnPropertyChanged("Comportamento");
            }
        }

        private DietistaDiagnosi m_Diagnosi;
        public DietistaDiagnosi Diagnosi
        {
            get { return m_Diagnosi; }
            set
            { 
                m_Diagnosi = value;
                this.OnPropertyChanged("Diagnosi");
            }
        }

        /// <summary>
        /// Nullable, so null means no date has been set. It is kept separate from the Data field
        /// that each DietistaAllergiaIntolleranza carries, and nothing here copies one into the
        /// other.
        /// </summary>
        private DateTime? m_DataAllergieIntolleranze;
        public DateTime? DataAllergieIntolleranze
        {
            get { return m_DataAllergieIntolleranze; }
            set
            { 
                m_DataAllergieIntolleranze = value;
                this.OnPropertyChanged("DataAllergieIntolleranze");
            }
        }

        private ObservableCollection<DietistaAllergiaIntolleranza> m_AllergieIntolleranze;
        /// <summary>
        /// Assigning a new collection raises this property's notification. Adding or removing items
        /// raises only the collection's own CollectionChanged event, so a listener on Dietista
        /// alone does not see item changes.
        /// </summary>
        public ObservableCollection<DietistaAllergiaIntolleranza> AllergieIntolleranze
        {
            get { return m_AllergieIntolleranze; }
            set
            { 
                m_AllergieIntolleranze = value;
                this.OnPropertyChanged("AllergieIntolleranze");
            }
        }  
        #endregion 
    }
    #endregion

    #region DietistaGenerale
    /// <summary>
    /// First section. IdAna, Data and IdScheda are not nullable, so on a fresh instance they hold
    /// 0, DateTime.MinValue and 0 rather than null, and cannot express "not set".
    /// </summary>
    public class DietistaGenerale : _Core.BaseClasses.BaseModel
    {
        #region Campi
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private Int16 m_IdScheda;
        /// <summary>
        /// Int16, unlike the Int32 IdAna, so only values from -32768 to 32767 fit; a wider value
        /// must be cast before assignment.
        /// </summary>
        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            { 
                m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        /// <summary>
        /// VarPondUltimi3Mesi and VarPondUltimi3MesiValore form a pair: an Int16 code and a Double
        /// amount, each nullable on its own, so either can be null while the other holds a value.
        /// Nothing here ties the two together. The 6-month pair below has the same shape.
        /// </summary>
        private Nullable<Int16> m_VarPondUltimi3Mesi;
        public Nullable<Int16> VarPondUltimi3Mesi
        {
            get { return m_VarPondUltimi3Mesi; }
            set
            { 
                m_VarPondUltimi3Mesi = value;
                this.OnPropertyChanged("VarPondUltimi3Mesi");
            }
        }

        private Nullable<Double> m_VarPondUltimi3MesiValore;
        public Nullable<Double> VarPondUltimi3MesiValore
        {
            get { return m_VarPondUltimi3MesiValore; }
            set
            { 
                m_VarPondUltimi3MesiValore = value;
                this.OnPropertyChanged("VarPondUltimi3MesiValore");
            }
        }

        private Nullable<Int16> m_VarPondUltimi6Mesi;
        public Nullable<Int16> VarPondUltimi6Mesi
        {
            get { return m_VarPondUltimi6Mesi; }
            set
            { 
                m_VarPondUltimi6Mesi = value;
                this.OnPropertyChanged("VarPondUltimi6Mesi");
            }
        }

        private Nullable<Double> m_VarPondUltimi6MesiValore;
        public Nullable<Double> VarPondUltimi6MesiValore
        {
            get { return m_VarPondUltimi6MesiValore; }
            set
            { 
                m_VarPondUltimi6MesiValore = value;
                this.OnPropertyChanged("VarPondUltimi6MesiValore");
            }
        }

        /// <summary>
        /// The four TentativiDiet counters are independent nullable Int32 values. Null means
        /// nothing was entered, which is distinct from a stored 0.
        /// </summary>
        private Nullable<Int32> m_TentativiDietDieteAutogest;
        public Nullable<Int32> TentativiDietDieteAutogest
        {
            get { return m_TentativiDietDieteAutogest; }
            set
            { 
                m_TentativiDietDieteAutogest = value;
                this.OnPropertyChanged("TentativiDietDieteAutogest");
            }
        }

        private Nullable<Int32> m_TentativiDietConsigli;
        public Nullable<Int32> TentativiDietConsigli
        {
            get { return m_TentativiDietConsigli; }
            set
            { 
                m_TentativiDietConsigli = value;
                this.OnPropertyChanged("TentativiDietConsigli");
            }
        }

        private Nullable<Int32> m_TentativiDietDietaPersonal;
        public Nullable<Int32> TentativiDietDietaPersonal
        {
            get { return m_TentativiDietDietaPersonal; }
            set
            { 
                m_TentativiDietDietaPersonal = value;
                this.OnPropertyChanged("TentativiDietDietaPersonal");
            }
        }

        private Nullable<Int32> m_TentativiDietEducazione;
        public Nullable<Int32> TentativiDietEducazione
        {
            get { return m_TentativiDietEducazione; }
            set
            { 
                m_TentativiDietEducazione = value;
                this.OnPropertyChanged("TentativiDietEducazione");
            }
        }  
        #endregion
    }
    #endregion

    #region DietistaIndagine
    /// <summary>
    /// Second section. It carries the same three identifying fields as DietistaGenerale, followed
    /// by nullable answers that none of the setters validate.
    /// </summary>
    public class DietistaIndagine : _Core.BaseClasses.BaseModel
    {
        #region Campi
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private Int16 m_IdScheda;
        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            { 
                m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        /// <summary>
        /// SegueDieta is an Int16 code and SegueDietaValore an Int32 beside it. Both are nullable
        /// and set independently.
        /// </summary>
        private Nullable<Int16> m_SegueDieta;
        public Nullable<Int16> SegueDieta
        {
            get { return m_SegueDieta; }
            set
            { 
                m_SegueDieta = value;
                this.OnPropertyChanged("SegueDieta");
            }
        }

        private Nullable<Int32> m_SegueDietaValore;
        public Nullable<Int32> SegueDietaValore
        {
            get { return m_SegueDietaValore; }
            set
            { 
                m_SegueDietaValore = value;
                this.OnPropertyChanged("SegueDietaValore");
            }
        }

        /// <summary>
        /// A Double, so unlike the integer codes in this section it can hold fractional values.
        /// </summary>
        private Nullable<Double> m_RisultatiOttenuti;
        public Nullable<Double> RisultatiOttenuti
        {
            get { return m_RisultatiOttenuti; }
            set
            { 
                m_RisultatiOttenuti = value;
                this.OnPropertyChanged("RisultatiOttenuti");
            }
        }
        
        /// <summary>
        /// Difficolta, ConsistenzaAlimenti and SiAlimentaPer are stored as nullable Int16 codes.
        /// This class does not define what each number means and accepts any Int16 value or null.
        /// </summary>
        private Nullable<Int16> m_Difficolta;
        public Nullable<Int16> Difficolta
        {
            get { return m_Difficolta; }
            set
            { 
                m_Difficolta = value;
                this.OnPropertyChanged("Difficolta");
            }
        }

        private Nullable<Int16> m_ConsistenzaAlimenti;
        public Nullable<Int16> ConsistenzaAlimenti
        {
            get { return m_ConsistenzaAlimenti; }
            set
            { 
                m_ConsistenzaAlimenti = value;
                this.OnPropertyChanged("ConsistenzaAlimenti");
            }
        }

        private Nullable<Int16> m_SiAlimentaPer;
        public Nullable<Int16> SiAlimentaPer
        {
            get { return m_SiAlimentaPer; }
            set
            { 
                m_SiAlimentaPer = value;
                this.OnPropertyChanged("SiAlimentaPer");
            }
        }   
        #endregion
    }
    #endregion

    #region DietistaComportamento
    /// <summary>
    /// Third section. The two weekly meal counters and the four CondotteElimin fields are Int32,
    /// while the other answers are Int16. A mapping that moves an Int32 value into one of the Int16
    /// properties needs an explicit cast.
    /// </summary>
    public class DietistaComportamento : _Core.BaseClasses.BaseModel 
    {
        #region Campi
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private Int16 m_IdScheda;
        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            { 
                m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        /// <summary>
        /// Weekly counts stored as nullable Int32. Nothing here checks that they are non-negative
        /// or that the in-home and out-of-home counts fit within any total.
        /// </summary>
        private Nullable<Int32> m_PastoInCasaFreqSettimana;
        public Nullable<Int32> PastoInCasaFreqSettimana
        {
            get { return m_PastoInCasaFreqSettimana; }
            set
            { 
                m_PastoInCasaFreqSettimana = value;
                this.OnPropertyChanged("PastoInCasaFreqSettimana");
            }
        }

        private Nullable<Int32> m_PastoFuoriCasaFreqSettimana;
        public Nullable<Int32> PastoFuoriCasaFreqSettimana
        {
            get { return m_PastoFuoriCasaFreqSettimana; }
            set
            { 
                m_PastoFuoriCasaFreqSettimana = value;
                this.OnPropertyChanged("PastoFuoriCasaFreqSettimana");
            }
        }

        /// <summary>
        /// SensazioneFame through AbbuffatePerditaControllo are nullable Int16 codes with no range
        /// check.
        /// </summary>
        private Nullable<Int16> m_SensazioneFame;
        public Nullable<Int16> SensazioneFame
        {
            get { return m_SensazioneFame; }
            set
            { 
                m_SensazioneFame = value;
                this.OnPropertyChanged("SensazioneFame");
            }
        }

        private Nullable<Int16> m_PresenzaPastiNotturni;
        public Nullable<Int16> PresenzaPastiNotturni
        {
            get { return m_PresenzaPastiNotturni; }
            set
            { 
                m_PresenzaPastiNotturni = value;
                this.OnPropertyChanged("PresenzaPastiNotturni");
            }
        }

        private Nullable<Int16> m_Spiluccamento;
        public Nullable<Int16> Spiluccamento
        {
            get { return m_Spiluccamento; }
            set
            { 
                m_Spiluccamento = value;
                this.OnPropertyChanged("Spiluccamento");
            }
        }

        private Nullable<Int16> m_EmotionalEating;
        public Nullable<Int16> EmotionalEating
        {
            get { return m_EmotionalEating; }
            set
            { 
                m_EmotionalEating = value;
                this.OnPropertyChanged("EmotionalEating");
            }
        }

        private Nullable<Int16> m_RestrizioneDietetica;
        public Nullable<Int16> RestrizioneDietetica
        {
            get { return m_RestrizioneDietetica; }
            set
            { 
                m_RestrizioneDietetica = value;
                this.OnPropertyChanged("RestrizioneDietetica");
            }
        }

        private Nullable<Int16> m_AbbuffatePerditaControllo;
        public Nullable<Int16> AbbuffatePerditaControllo
        {
            get { return m_AbbuffatePerditaControllo; }
            set
            { 
                m_AbbuffatePerditaControllo = value;
                this.OnPropertyChanged("AbbuffatePerditaControllo");
            }
        }

        /// <summary>
        /// The four CondotteElimin fields are separate nullable values rather than one combined
        /// flag set, so each can be null or hold a value independently of the others.
        /// </summary>
        private Nullable<Int32> m_CondotteEliminVomito;
        public Nullable<Int32> CondotteEliminVomito
        {
            get { return m_CondotteEliminVomito; }
            set
            { 
                m_CondotteEliminVomito = value;
                this.OnPropertyChanged("CondotteEliminVomito");
            }
        }

        private Nullable<Int32> m_CondotteEliminLassativi;
        public Nullable<Int32> CondotteEliminLassativi
        {
            get { return m_CondotteEliminLassativi; }
            set
            { 
                m_CondotteEliminLassativi = value;
                this.OnPropertyChanged("CondotteEliminLassativi");
            }
        }

        private Nullable<Int32> m_CondotteEliminDigiuno;
        public Nullable<Int32> CondotteEliminDigiuno
        {
            get { return m_CondotteEliminDigiuno; }
            set
            {
                m_CondotteEliminDigiuno = value;
                this.OnPropertyChanged("CondotteEliminDigiuno");
            }
        }

        private Nullable<Int32> m_CondotteEliminIperattivita;
        public Nullable<Int32> CondotteEliminIperattivita
        {
            get { return m_CondotteEliminIperattivita; }
            set
            { 
                m_CondotteEliminIperattivita = value;
                this.OnPropertyChanged("CondotteEliminIperattivita");
            }
        }
        #endregion
    }
    #endregion

    #region DietistaDiagnosi
    /// <summary>
    /// Fourth section. Besides the usual three fields, it holds one nullable Int16 code per
    /// nutrient plus Compliance. Unlike AllergieIntolleranze on Dietista, its child list is created
    /// by the constructor.
    /// </summary>
    public class DietistaDiagnosi : _Core.BaseClasses.BaseModel 
    {
        #region Campi
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private Int16 m_IdScheda;
        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            { 
                m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        private Nullable<Int16> m_BilancioEnergetico;
        public Nullable<Int16> BilancioEnergetico
        {
            get { return m_BilancioEnergetico; }
            set
            { 
                m_BilancioEnergetico = value;
                this.OnPropertyChanged("BilancioEnergetico");
            }
        }

        private Nullable<Int16> m_Grassi;
        public Nullable<Int16> Grassi
        {
            get { return m_Grassi; }
            set
            { 
                m_Grassi = value;
                this.OnPropertyChanged("Grassi");
            }
        }

        private Nullable<Int16> m_Proteine;
        public Nullable<Int16> Proteine
        {
            get { return m_Proteine; }
            set
            { 
                m_Proteine = value;
                this.OnPropertyChanged("Proteine");
            }
        }

        private Nullable<Int16> m_Carboidrati;
        public Nullable<Int16> Carboidrati
        {
            get { return m_Carboidrati; }
            set
            { 
                m_Carboidrati = value;
                this.OnPropertyChanged("Carboidrati");
            }
        }

        private Nullable<Int16> m_Oligosaccaridi;
        public Nullable<Int16> Oligosaccaridi
        {
            get { return m_Oligosaccaridi; }
            set
            { 
                m_Oligosaccaridi = value;
                this.OnPropertyChanged("Oligosaccaridi");
            }
        }

        private Nullable<Int16> m_Fibra;
        public Nullable<Int16> Fibra
        {
            get { return m_Fibra; }
            set
            { 
                m_Fibra = value;
                this.OnPropertyChanged("Fibra");
            }
        }

        private Nullable<Int16> m_Compliance;
        public Nullable<Int16> Compliance
        {
            get { return m_Compliance; }
            set
            { 
                m_Compliance = value;
                this.OnPropertyChanged("Compliance");
            }
        }

        private ObservableCollection<DietistaEccessoInsufficienza> m_EccessiInsufficenze;
        /// <summary>
        /// Assigning a new list raises this property's notification. Items added to the existing
        /// list raise only that list's CollectionChanged event.
        /// </summary>
        public ObservableCollection<DietistaEccessoInsufficienza> EccessiInsufficenze
        {
            get { return m_EccessiInsufficenze; }
            set
            { 
                m_EccessiInsufficenze = value;
                this.OnPropertyChanged("EccessiInsufficenze");
            }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Starts the list empty so callers can Add without a null check. Because the assignment
        /// goes through the setter, the EccessiInsufficenze notification is raised even during
        /// construction.
        /// </summary>
        public DietistaDiagnosi() 
        {
            this.EccessiInsufficenze = new ObservableCollection<DietistaEccessoInsufficienza>();
        }
        #endregion
    }
    #endregion

    #region DietistaAllergiaIntolleranza
    /// <summary>
    /// One entry of the list on Dietista. It points to one level of a hierarchy formed by
    /// IdCategoria, IdGruppo, IdSottogruppo and IdAlim, where 0 means that level is not set;
    /// Allergia decides which of the two kinds the entry is.
    /// </summary>
    public class DietistaAllergiaIntolleranza : _Core.BaseClasses.BaseModel
    {
        #region Campi
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private Int16 m_IdScheda;
        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            { 
                m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }
        
        private Int16 m_IdDAI;
        public Int16 IdDAI
        {
            get { return m_IdDAI; }
            set
            { 
                m_IdDAI = value;
                this.OnPropertyChanged("IdDAI");
            }
        }

        private Int32 m_IdAlim;
        public Int32 IdAlim
        {
            get { return m_IdAlim; }
            set
            { 
                m_IdAlim = value;
                this.OnPropertyChanged("IdAlim");
            }
        }

        private Int32 m_IdCategoria;
        public Int32 IdCategoria
        {
            get { return m_IdCategoria; }
            set
            { 
                m_IdCategoria = value;
                this.OnPropertyChanged("IdCategoria");
            }
        }

        private Int32 m_IdGruppo;
        public Int32 IdGruppo
        {
            get { return m_IdGruppo; }
            set
            { 
                m_IdGruppo = value;
                this.OnPropertyChanged("IdGruppo");
            }
        }

        private Int32 m_IdSottogruppo;
        public Int32 IdSottogruppo
        {
            get { return m_IdSottogruppo; }
            set
            { 
                m_IdSottogruppo = value;
                this.OnPropertyChanged("IdSottogruppo");
            }
        }

        /// <summary>
        /// Free text stored beside the ids. Nothing here derives it from them or checks that the
        /// two agree.
        /// </summary>
        private String m_Descrizione;
        public String Descrizione
        {
            get { return m_Descrizione; }
            set
            { 
                m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// Read as a flag by IsAllergia and IsIntolleranza: any non-zero value counts as allergy
        /// and 0 as intolerance. Its setter raises only "Allergia", not the names of those two
        /// flags.
        /// </summary>
        private Int32 m_Allergia;
        public Int32 Allergia
        {
            get { return m_Allergia; }
            set
            { 
                m_Allergia = value;
                this.OnPropertyChanged("Allergia");
            }
        }

        /// <summary>
        /// Computed on every read, with no backing field. Like all flags below, it raises no
        /// PropertyChanged of its own when the ids or Allergia change. For an empty entry both
        /// IsAllergia and IsIntolleranza are false; for a non-empty one exactly one of them is
        /// true. Example: IdGruppo=5, Allergia=2 gives IsAllergia true and IsIntolleranza false.
        /// </summary>
        public Boolean IsAllergia { get { return !IsEmpty && Allergia != 0; } }

        public Boolean IsIntolleranza { get { return !IsEmpty && Allergia == 0; } }

        /// <summary>
        /// An entry whose four ids are all 0 is empty, whatever Allergia and Descrizione hold.
        /// </summary>
        public Boolean IsEmpty { get { return IdCategoria == 0 && IdGruppo == 0 && IdSottogruppo == 0 && IdAlim == 0; } }

        /// <summary>
        /// The level flags pick the most specific non-zero id, checking IdAlim first, then
        /// IdSottogruppo, IdGruppo and IdCategoria. As a result, exactly one of IsEmpty,
        /// IsCategoria, IsGruppo, IsSottogruppo and IsAlimento is true for any combination.
        /// Example: IdCategoria=3, IdGruppo=5, IdSottogruppo=0, IdAlim=0 gives IsGruppo.
        /// </summary>
        public Boolean IsCategoria { get { return IdCategoria != 0 && IdGruppo == 0 && IdSottogruppo == 0 && IdAlim == 0; } }

        /// <summary>
        /// IdCategoria is not tested here, so IdCategoria=0 with IdGruppo=5 still counts as a
        /// group.
        /// </summary>
        public Boolean IsGruppo { get { return IdGruppo != 0 && IdSottogruppo == 0 && IdAlim == 0; } }

        /// <summary>
        /// Tests only IdSottogruppo and IdAlim: IdCategoria=0, IdGruppo=0, IdSottogruppo=7 still
        /// gives IsSottogruppo.
        /// </summary>
        public Boolean IsSottogruppo { get { return IdSottogruppo != 0 && IdAlim == 0; } }

        /// <summary>
        /// Any non-zero IdAlim takes precedence, whatever the other ids hold.
        /// </summary>
        public Boolean IsAlimento { get { return IdAlim != 0; } }
        #endregion
    }
    #endregion
}
