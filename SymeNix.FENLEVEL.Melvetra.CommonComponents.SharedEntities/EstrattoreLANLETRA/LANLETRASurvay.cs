/*
 * Holds one survey's answers as bindable properties grouped by form tab, plus the enums whose
 * members serve as choice lists. Every setter except Id stores the value and then calls the
 * inherited OnPropertyChanged with the property's name. Nullable types let each answer stay null
 * until entered, kept apart from a zero or false answer. The enums' Description texts become
 * labels through LANLETRAHelper.GetValuesAndDescriptions. LANLETRAHelper.Clone copies a survey and
 * swaps in a new DoctorsDetailList of cloned entries.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA
{
    #region helper enums
    /// <summary>
    /// The Description texts are resource keys used by LANLETRAHelper.GetValuesAndDescriptions to build
    /// localized labels. Renaming one needs a matching resource entry.
    /// </summary>
    public enum StructureTypeEnum
    {
        #region StructureTypeEnumValues
        /// <summary>
        /// None is declared first, so its value is 0, the default of an unset StructureTypeEnum.
        /// The rest follow declaration order, Complex 1 through Other 5, so inserting a member
        /// renumbers every member after it.
        /// </summary>
        [Description("VUOTO")]
        None,

        [Description("STRUTTURA_COMPLESSA")]
        Complex,

        [Description("STRUTTURA_SEMPLICE_DIPARTIMENTALE")]
        SimpleDepartmental,

        [Description("STRUTTURA_SEMPLICE_AGGREGATA")]
        SimpleAggregate,

        [Description("AMBULATORIO_DIABETOLOGIA")]
        DiabetologyClinic,

        /// <summary>
        /// Other pairs with the free text in LANLETRASurvay.OtherStructureType.
        /// </summary>
        [Description("ALTRO_SPECIFICARE")]
        Other,
        #endregion
    }

    /// <summary>
    /// Same pattern as StructureTypeEnum: None is 0 and the default. Its Description key is the
    /// same string in all three enums, so all three share one resource entry for the empty choice.
    /// </summary>
    public enum GenderEnum
    {
        [Description("VUOTO")]
        None,

        [Description("MASCHIO")]
        Male,

        [Description("FEMMINA")]
        Female,
    }

    /// <summary>
    /// Three states with None at 0, Yes at 1 and No at 2. GetValuesAndDescriptions lists them in
    /// that order because Enum.GetValues sorts by underlying value.
    /// </summary>
    public enum NullableBooleanEnum
    {
        [Description("VUOTO")]
        None,

        [Description("SI")]
        Yes,

        [Description("NO")]
        No
    }
    #endregion

    /// <summary>
    /// IdCentro and Clone are not declared here, so they come from the BaseModel chain along with
    /// OnPropertyChanged.
    /// </summary>
    public class LANLETRASurvay : BaseModel
    {
        #region constructors
        /// <summary>
        /// Ties the survey to a center through the inherited IdCentro. Every answer property starts
        /// null and DoctorsDetailList starts as an empty collection.
        /// </summary>
        public LANLETRASurvay(int centerId)
        {
            IdCentro = centerId;
        }

        /// <summary>
        /// Leaves IdCentro at whatever default the base class gives it; the other members start the
        /// same way as with the other constructor.
        /// </summary>
        public LANLETRASurvay()
        {
            
        }
        #endregion

        #region TAB 0

        /// <summary>
        /// Backing field for PeopleNumbInTheTerritory further down. It is declared ahead of the
        /// DiabAct members but read and written only by that property.
        /// </summary>
        private int? _peopleNumbInTheTerritory;
        private int? _diabActHours;
        /// <summary>
        /// The value is stored before OnPropertyChanged runs, so the field already holds the new
        /// value at that point. There is no equality check, so assigning the same value calls it
        /// again. The name passed is a string literal, so renaming the property means changing the
        /// literal too; every setter below follows this pattern.
        /// </summary>
        public int? DiabActHours
        {
            get { return _diabActHours; }
            set
            {
                _diabActHours = value;
                OnPropertyChanged("DiabActHours");
            }
        }

        private int? _diabActWeeklyDays;
        public int? DiabActWeeklyDays
        {
            get { return _diabActWeeklyDays; }
            set
            {
                _diabActWeeklyDays = value;
                OnPropertyChanged("DiabActWeeklyDays");
            }
        }

        public int? PeopleNumbInTheTerritory
        {
            get { return _peopleNumbInTheTerritory; }
            set
            {
                _peopleNumbInTheTerritory = value;
                OnPropertyChanged("PeopleNumbInTheTerritory");
            }
        }


        #endregion


        #region TAB 1

        /// <summary>
        /// Nullable on top of an enum that already has None, so "no answer" can show up as either
        /// null or None (0).
        /// </summary>
        private StructureTypeEnum? _structureType;
        public StructureTypeEnum? StructureType
        {
            get { return _structureType; }
            set
            {
                _structureType = value;
                OnPropertyChanged("StructureType");
            }
        }

        private string _otherStructureType;
        /// <summary>
        /// Stored independently of StructureType: moving StructureType away from Other leaves this
        /// text in place, and setting Other does not require it to be filled.
        /// </summary>
        public string OtherStructureType
        {
            get { return _otherStructureType; }
            set
            {
                _otherStructureType = value;
                OnPropertyChanged("OtherStructureType");
            }
        }

        private int? _locationNumb;
        public int? LocationNumb
        {
            get { return _locationNumb; }
            set
            {
                _locationNumb = value;
                OnPropertyChanged("LocationNumb");
            }
        }

        /// <summary>
        /// Backing fields for the four properties that follow, declared together ahead of them.
        /// </summary>
        private int? _consultsOtherDepartments;
        private bool? _isDayHospital;
        private int? _diabBedsNumb;
        private int? _diabBedsNumbOtherStructures;

        /// <summary>
        /// Three-valued: null means unanswered, while false and true are both answers; the other
        /// bool? members below read the same way.
        /// </summary>
        public bool? IsDayHospital
        {
            get { return _isDayHospital; }
            set
            {
                _isDayHospital = value;
                OnPropertyChanged("IsDayHospital");
            }
        }

        public int? DiabBedsNumb
        {
            get { return _diabBedsNumb; }
            set
            {
                _diabBedsNumb = value;
                OnPropertyChanged("DiabBedsNumb");
            }
        }


        public int? DiabBedsNumbOtherStructures
        {
            get { return _diabBedsNumbOtherStructures; }
            set
            {
                _diabBedsNumbOtherStructures = value;
                OnPropertyChanged("DiabBedsNumbOtherStructures");
            }
        }
     

        public int? ConsultsOtherDepartments
        {
            get { return _consultsOtherDepartments; }
            set
            {
                _consultsOtherDepartments = value;
                OnPropertyChanged("ConsultsOtherDepartments");
            }
        }
        #endregion


        #region TAB 2

        private int? _fullTimeDoctorNumb;
        /// <summary>
        /// Doctor head counts by contract type. Nothing in this class checks them against each
        /// other or against DoctorsDetailList.Count, and negative numbers are stored as given.
        /// </summary>
        public int? FullTimeDoctorNumb
        {
            get { return _fullTimeDoctorNumb; }
            set
            {
                _fullTimeDoctorNumb = value;
                OnPropertyChanged("FullTimeDoctorNumb");
            }
        }

        private int? _partTimeDoctorNumb;
        public int? PartTimeDoctorNumb
        {
            get { return _partTimeDoctorNumb; }
            set
            {
                _partTimeDoctorNumb = value;
                OnPropertyChanged("PartTimeDoctorNumb");
            }
        }

        private int? _doctorNumbWithDiffContract;
        public int? DoctorNumbWithDiffContract
        {
            get { return _doctorNumbWithDiffContract; }
            set
            {
                _doctorNumbWithDiffContract = value;
                OnPropertyChanged("DoctorNumbWithDiffContract");
            }
        }

        private int? _doctorsSpecTerritorialNumb;
        public int? DoctorsSpecTerritorialNumb
        {
            get { return _doctorsSpecTerritorialNumb; }
            set
            {
                _doctorsSpecTerritorialNumb = value;
                OnPropertyChanged("DoctorsSpecTerritorialNumb");
            }
        }
        #endregion


        #region TAB 3

        private int? _diabActHoursOfDoctors;
        public int? DiabActHoursOfDoctors
        {
            get { return _diabActHoursOfDoctors; }
            set
            {
                _diabActHoursOfDoctors = value;
                OnPropertyChanged("DiabActHoursOfDoctors");
            }
        }

        private bool? _type1DiabetesGroups;
        public bool? Type1DiabetesGroups
        {
            get { return _type1DiabetesGroups; }
            set
            {
                _type1DiabetesGroups = value;
                OnPropertyChanged("Type1DiabetesGroups");
            }
        }

        private bool? _type2DiabetesGroups;
        public bool? Type2DiabetesGroups
        {
            get { return _type2DiabetesGroups; }
            set
            {
                _type2DiabetesGroups = value;
                OnPropertyChanged("Type2DiabetesGroups");
            }
        }

        private bool? _countingCarbohydrates;
        public bool? CountingCarbohydrates
        {
            get { return _countingCarbohydrates; }
            set
            {
                _countingCarbohydrates = value;
                OnPropertyChanged("CountingCarbohydrates");
            }
        }

        private int? _diabNursesNumb;
        public int? DiabNursesNumb
        {
            get { return _diabNursesNumb; }
            set
            {
                _diabNursesNumb = value;
                OnPropertyChanged("DiabNursesNumb");
            }
        }

        private int? _diabNursesNumbPartial;
        public int? DiabNursesNumbPartial
        {
            get { return _diabNursesNumbPartial; }
            set
            {
                _diabNursesNumbPartial = value;
                OnPropertyChanged("DiabNursesNumbPartial");
            }
        }

        private int? _diabActHoursOfNurses;
        public int? DiabActHoursOfNurses
        {
            get { return _diabActHoursOfNurses; }
            set
            {
                _diabActHoursOfNurses = value;
                OnPropertyChanged("DiabActHoursOfNurses");
            }
        }

        /*Dietisti*/
        private bool? _isThereDietitian;
        /// <summary>
        /// The flag and the count and hours below are stored separately. Setting it to false does
        /// not reset DietitiansNumb or DiabHoursOfDietitians, so those numbers can remain alongside
        /// a "no" answer.
        /// </summary>
        public bool? IsThereDietitian
        {
            get { return _isThereDietitian; }
            set
            {
                _isThereDietitian = value;
                OnPropertyChanged("IsThereDietitian");
            }
        }

        private int? _dietitiansNumb;
        public int? DietitiansNumb
        {
            get { return _dietitiansNumb; }
            set
            {
                _dietitiansNumb = value;
                OnPropertyChanged("DietitiansNumb");
            }
        }

        private int? _diabHoursOfDietitians;
        public int? DiabHoursOfDietitians
        {
            get { return _diabHoursOfDietitians; }
            set
            {
                _diabHoursOfDietitians = value;
                OnPropertyChanged("DiabHoursOfDietitians");
            }
        }

        /*Podologi*/
        private bool? _isTherePodiatrist;
        /// <summary>
        /// Same separation as the dietitian group: PodiatristsNumb and DiabHoursOfPodiatrists keep
        /// their values whatever this flag is set to.
        /// </summary>
        public bool? IsTherePodiatrist
        {
            get { return _isTherePodiatrist; }
            set
            {
                _isTherePodiatrist = value;
                OnPropertyChanged("IsTherePodiatrist");
            }
        }

        private int? _podiatristsNumb;
        public int? PodiatristsNumb
        {
            get { return _podiatristsNumb; }
            set
            {
                _podiatristsNumb = value;
                OnPropertyChanged("PodiatristsNumb");
            }
        }

        private int? _diabHoursOfPodiatrists;
        public int? DiabHoursOfPodiatrists
        {
            get { return _diabHoursOfPodiatrists; }
            set
            {
                _diabHoursOfPodiatrists = value;
                OnPropertyChanged("DiabHoursOfPodiatrists");
            }
        }

        /*Psicologo*/
        private bool? _isTherePsychologist;
        /// <summary>
        /// Same separation again: PsychologistsNumb and DiabHoursOfPsychologists are not tied to
        /// this flag by any code here.
        /// </summary>
        public bool? IsTherePsychologist
        {
            get { return _isTherePsychologist; }
            set
            {
                _isTherePsychologist = value;
                OnPropertyChanged("IsTherePsychologist");
            }
        }

        private int? _psychologistsNumb;
        public int? PsychologistsNumb
        {
            get { return _psychologistsNumb; }
            set
            {
                _psychologistsNumb = value;
                OnPropertyChanged("PsychologistsNumb");
            }
        }

        private int? _diabHoursOfPsychologists;
        public int? DiabHoursOfPsychologists
        {
            get { return _diabHoursOfPsychologists; }
            set
            {
                _diabHoursOfPsychologists = value;
                OnPropertyChanged("DiabHoursOfPsychologists");
            }
        }

        private bool? _isThereOther;
        /// <summary>
        /// Pairs with the free text in Other; clearing either one leaves the other unchanged.
        /// </summary>
        public bool? IsThereOther
        {
            get { return _isThereOther; }
            set
            {
                _isThereOther = value;
                OnPropertyChanged("IsThereOther");
            }
        }


        private string _other;
        public string Other
        {
            get { return _other; }
            set
            {
                _other = value;
                OnPropertyChanged("Other");
            }
        }

        /// <summary>
        /// Starts as an empty collection, so the getter returns null only if a caller assigns null
        /// through the setter. Adding or removing items raises the collection's own
        /// CollectionChanged event, not a survey property change. Only replacing the whole
        /// collection, as LANLETRAHelper.Clone does, calls OnPropertyChanged("DoctorsDetailList").
        /// </summary>
        private ObservableCollection<LANLETRADoctorDetails> _doctorsDetailList =  new ObservableCollection<LANLETRADoctorDetails>();
        public ObservableCollection<LANLETRADoctorDetails> DoctorsDetailList
        {
            get { return _doctorsDetailList; }
            set
            {
                _doctorsDetailList = value;
                OnPropertyChanged("DoctorsDetailList");
            }
        }

        #endregion


        #region TAB 4

        /// <summary>
        /// Tab 4 answers are all bool? flags except the year count at the end, and each setter
        /// reports only its own name.
        /// </summary>
        private bool? _type1Diabetes;
        public bool? Type1Diabetes
        {
            get { return _type1Diabetes; }
            set
            {
                _type1Diabetes = value;
                OnPropertyChanged("Type1Diabetes");
            }
        }

        private bool? _foot;
        public bool? Foot
        {
            get { return _foot; }
            set
            {
                _foot = value;
                OnPropertyChanged("Foot");
            }
        }
        private bool? _erectileDysfunction;
        public bool? ErectileDysfunction
        {
            get { return _erectileDysfunction; }
            set
            {
                _erectileDysfunction = value;
                OnPropertyChanged("ErectileDysfunction");
            }
        }

        private bool? _diabetesPregnancy;
        public bool? DiabetesPregnancy
        {
            get { return _diabetesPregnancy; }
            set
            {
                _diabetesPregnancy = value;
                OnPropertyChanged("DiabetesPregnancy");
            }
        }

        private bool? _neuropathy;
        public bool? Neuropathy
        {
            get { return _neuropathy; }
            set
            {
                _neuropathy = value;
                OnPropertyChanged("Neuropathy");
            }
        }

        private bool? _retinopathy;
        public bool? Retinopathy
        {
            get { return _retinopathy; }
            set
            {
                _retinopathy = value;
                OnPropertyChanged("Retinopathy");
            }
        }

        private bool? _nephropathy;
        public bool? Nephropathy
        {
            get { return _nephropathy; }
            set
            {
                _nephropathy = value;
                OnPropertyChanged("Nephropathy");
            }
        }

        /// <summary>
        /// A number of years with null for unanswered; no range is enforced, so zero or negative
        /// values are kept as given.
        /// </summary>
        private int? _usageYearsOfCompRecords;
        public int? UsageYearsOfCompRecords
        {
            get { return _usageYearsOfCompRecords; }
            set
            {
                _usageYearsOfCompRecords = value;
                OnPropertyChanged("UsageYearsOfCompRecords");
            }
        }

        #endregion


        #region TAB 5

        /// <summary>
        /// Unlike every other member here, Id is a plain auto-property, so setting it does not call
        /// OnPropertyChanged.
        /// </summary>
        public int Id { get; set; }

        #endregion

    }
}
