/*
 * Gathers what is recorded for one thyroid visit: ids, the visit type, an EsameStrumentale,
 * collections of ECValoriNodulo, ECValoriLinfonodo and ECParatiroide, and one object per procedure
 * or study. Every property with a backing field stores the value and then passes its name to
 * OnPropertyChanged; TipoVisita and ValoriEsamiModificati do not. The constructor fills only
 * Noduli and Linfonodi, so Paratiroide and every single object stay null until assigned.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    using System.Collections.ObjectModel;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

    public class VisitaTiroide : BaseModel
    {
        private int m_IdSPD;
        private int m_IdAna;
        /// <summary>
        /// Public field, so changing the visit type never calls OnPropertyChanged; it holds the
        /// default value of enVisiteSpecialistiche until set.
        /// </summary>
        public enVisiteSpecialistiche TipoVisita; 

        private EsameStrumentale m_Esame;
        /// <summary>
        /// The collections change here only through their setters; adding or removing items inside
        /// one does not run the setter, so only replacing the whole collection passes its name.
        /// </summary>
        private ObservableCollection<ECValoriNodulo> m_Noduli;
        private ObservableCollection<ECValoriLinfonodo> m_Linfonodi;
        private ObservableCollection<ECParatiroide> m_Paratiroide;
        
        private ECChirurgia m_Chirurgia;
        private ECChirurgiaParatiroide m_ChirurgiaParatiroide;
        
        private ECCitologico m_Citologico;
        private ECEcoTiroide m_EcoTiroide;
        private ECIstologico m_Istologico;

        private ECScintigrafiaTiroidea m_ScintigrafiaTiroidea;
        private ECScintigrafiaWholeBody m_ScintigrafiaWholeBody;
        private ECTerapiaRadiometabolica m_TerapiaRadiometabolica;

        private ECTermoablazione m_Termoablazione;
        private ECAlcolizzazione m_Alcolizzazione;
        /// <summary>
        /// Kept apart from the IdSPD on each ECValoriNodulo in Noduli; setting it does not copy the
        /// value to them.
        /// </summary>
        public int IdSPD
        {
            get { return this.m_IdSPD; }
            set
            {
                this.m_IdSPD = value;
                OnPropertyChanged("IdSPD");
            }
        }

        public int IdAna
        {
            get { return this.m_IdAna; }
            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public VisitaTiroide()
        {
            // Noduli and Linfonodi start empty so callers can add items at once; Paratiroide is
            // left null and needs a null check or an assignment before use.
            Noduli = new ObservableCollection<ECValoriNodulo>();
            Linfonodi = new ObservableCollection<ECValoriLinfonodo>();
        }

        public EsameStrumentale Esame
        {
            get { return this.m_Esame; }
            set
            {
                this.m_Esame = value;
                OnPropertyChanged("Esame");
            }
        }
        
        /// <summary>
        /// The setter accepts null, which undoes the empty collection made in the constructor.
        /// </summary>
        public ObservableCollection<ECValoriNodulo> Noduli
        {
            get { return this.m_Noduli; }
            set
            {
                this.m_Noduli = value;
                OnPropertyChanged("Noduli");
            }
        }

        

        public ObservableCollection<ECValoriLinfonodo> Linfonodi
        {
            get { return this.m_Linfonodi; }
            set
            {
                this.m_Linfonodi = value;
                OnPropertyChanged("Linfonodi");
            }
        }

        /// <summary>
        /// Unlike Noduli and Linfonodi, it is null on a new instance.
        /// </summary>
        public ObservableCollection<ECParatiroide> Paratiroide
        {
            get { return this.m_Paratiroide; }
            set
            {
                this.m_Paratiroide = value;
                OnPropertyChanged("Paratiroide");
            }
        }

        /// <summary>
        /// Chirurgia and ChirurgiaParatiroide are separate objects; setting one leaves the other
        /// unchanged.
        /// </summary>
        public ECChirurgia Chirurgia
        {
            get { return this.m_Chirurgia; }
            set
            {
                this.m_Chirurgia = value;
                OnPropertyChanged("Chirurgia");
            }
        }

        public ECChirurgiaParatiroide ChirurgiaParatiroide
        {
            get { return this.m_ChirurgiaParatiroide; }
            set
            {
                this.m_ChirurgiaParatiroide = value;
                OnPropertyChanged("ChirurgiaParatiroide");
            }
        }

        /// <summary>
        /// Each single study object here starts null, so a reader must check for null before using
        /// Citologico, EcoTiroide or the others.
        /// </summary>
        public ECCitologico Citologico
        {
            get { return this.m_Citologico; }
            set
            {
                this.m_Citologico = value;
                OnPropertyChanged("Citologico");
            }
        }

        public ECEcoTiroide EcoTiroide
        {
            get { return this.m_EcoTiroide; }
            set
            {
                this.m_EcoTiroide = value;
                OnPropertyChanged("EcoTiroide");
            }
        }

        public ECIstologico Istologico
        {
            get { return this.m_Istologico; }
            set
            {
                this.m_Istologico = value;
                OnPropertyChanged("Istologico");
            }
        }

        public ECScintigrafiaTiroidea ScintigrafiaTiroidea
        {
            get { return this.m_ScintigrafiaTiroidea; }
            set
            {
                this.m_ScintigrafiaTiroidea = value;
                OnPropertyChanged("ScintigrafiaTiroidea");
            }
        }

        public ECScintigrafiaWholeBody ScintigrafiaWholeBody
        {
            get { return this.m_ScintigrafiaWholeBody; }
            set
            {
                this.m_ScintigrafiaWholeBody = value;
                OnPropertyChanged("ScintigrafiaWholeBody");
            }
        }

        public ECTerapiaRadiometabolica TerapiaRadiometabolica
        {
            get { return this.m_TerapiaRadiometabolica; }
            set
            {
                this.m_TerapiaRadiometabolica = value;
                OnPropertyChanged("TerapiaRadiometabolica");
            }
        }

        public ECTermoablazione Termoablazione
        {
            get { return this.m_Termoablazione; }
            set
            {
                this.m_Termoablazione = value;
                OnPropertyChanged("Termoablazione");
            }
        }

        public ECAlcolizzazione Alcolizzazione
        {
            get { return this.m_Alcolizzazione; }
            set
            {
                this.m_Alcolizzazione = value;
                OnPropertyChanged("Alcolizzazione");
            }
        }
        /// <summary>
        /// Auto-property with no backing field, so setting it never calls OnPropertyChanged, and
        /// nothing in this class sets it when other values change.
        /// </summary>
        public bool ValoriEsamiModificati { get; set; }
    }
}
