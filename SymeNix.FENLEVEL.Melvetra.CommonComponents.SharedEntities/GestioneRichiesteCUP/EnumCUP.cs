using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    #region Classe

    public class CUPUnitaErogante
    {
        public CUPUnitaErogante()
        {
            
        }
        public int IdCentro { get; set; }

        /// <summary>
        /// Codice del centro CUP
        /// </summary>
        public string Cod { get; set; }

        /// <summary>
        /// Descrizione del centro CUP
        /// </summary>
        public string Descr { get; set; }
    }

    /// <summary>
    /// Input for the worklist query: the centre, the integration options and the current filters.
    /// </summary>
    public class ParametriRichiesteFoglioLavoro
    {
        public ParametriRichiesteFoglioLavoro()
        { }
        public int IdCentro { get; set; }

        /// <summary>
        /// Key/value options. Nothing in this type prevents duplicate keys or a null list.
        /// </summary>
        public List<OpzioneIntegrazione> OpzioneIntegrazione { get; set; }

        public FiltriFoglioLavoro FiltriFoglioLavoro { get; set; }
    }

    public class ParametriFiltriFoglioLavoro
    {
        public ParametriFiltriFoglioLavoro()
        { 
        }
        public List<CUPUnitaErogante> ListaUnitaErog { get; set; }

        public List<PrestazioneCUP> ListaPrest { get; set; }
    }

    public class ParametriRegistraPresaCarico
    {
        public ParametriRegistraPresaCarico()
        {
        }
        public int IdLogin { get; set; }

        public Nullable<int> IdEvento { get; set; }

        public List<OpzioneIntegrazione> OpzioneIntegrazione { get; set; }

        public List<PazientePrestazione> ListaPrest { get; set; }
    }

    public class ParametriCambioStatoRichiesta
    {
        public ParametriCambioStatoRichiesta()
        {
        }

        public Nullable<int> IdCP { get; set; }

        /// <summary>
        /// A list of ids alongside a single nullable IdCP. Both may be sent together.
        /// </summary>
        public List<int> ListaIdCPD { get; set; }

        public int IdLogin { get; set; }

        public int IdCentro { get; set; }

        public int IdAna { get; set; }

        public List<OpzioneIntegrazione> OpzioneIntegrazione { get; set; }

        public List<PrestazioneRefertata> ListaPrestazioneRefertata { get; set; }

        public Nullable<int> IdMotivoAnnullaRich { get; set; }

    }

    /// <summary>
    /// Classe con chiave e valore opzioni di integrazioni per query CUP
    /// </summary>
    public class OpzioneIntegrazione
    {
        /// <summary>
        /// One key/value pair of an integration option. Both strings may be null.
        /// </summary>
        public OpzioneIntegrazione()
        {
        }

        public string Chiave { get; set; }
        public string Valore { get; set; }
    }


    /// <summary>
    /// Implements INotifyPropertyChanged directly rather than through BaseModel. IdAna, IdCP and
    /// IdCentro are auto-properties and raise no notification.
    /// </summary>
    public class FiltriFoglioLavoro : System.ComponentModel.INotifyPropertyChanged
    {
        private string m_cognome;
        private string m_nome;
        private Nullable<int> m_IdPrest;
        private Nullable<DateTime> m_DataApp;
        /// <summary>
        /// Starts at "1" (booked, per the note), so a new filter does not list every state.
        /// </summary>
        private string m_stato = "1"; //PRENOTATO
        private string m_codAgenda;
        private string m_tipoPaz;
        private bool m_IsShowColumnAgenda;
        private bool m_IsShowColumnPriorita;

        public FiltriFoglioLavoro()
        {
            // Both flags are already false by default, so this only makes the starting state
            // explicit.
            IsShowColumnAgenda = IsShowColumnPriorita = false;
        }

        /// <summary>
        /// Cognome Paziente
        /// </summary>
        public string Cognome
        {
            get { return m_cognome; }
            set
            {
                m_cognome = value;
                OnPropertyChanged("Cognome");
            }
        }
        /// <summary>
        /// Nome paziente
        /// </summary>
        public string Nome
        {
            get { return m_nome; }
            set
            {
                m_nome = value;
                OnPropertyChanged("Nome");
            }
        }
        /// <summary>
        /// Codice prestazione (da F4) ricercata
        /// </summary>
        public Nullable<int> IdPrest
        {
            get { return m_IdPrest; }
            set
            {
                m_IdPrest = value;
                OnPropertyChanged("IdPrest");
            }
        }

        /// <summary>
        /// Data di appuntamento della prestazione (se presente)
        /// </summary>
        public Nullable<DateTime> DataApp
        {
            get { return m_DataApp; }
            set
            {
                m_DataApp = value;
                OnPropertyChanged("DataApp");
            }
        }

        /// <summary>
        /// Stato richiesta
        /// </summary>
        public string Stato
        {
            get { return m_stato; }
            set
            {
                m_stato = value;
                OnPropertyChanged("Stato");
            }
        }

        /// <summary>
        /// Codice agenda della prestazione (se presente)
        /// </summary>
        public string CodAgenda
        {
            get { return m_codAgenda; }
            set
            {
                m_codAgenda = value;
                OnPropertyChanged("CodAgenda");
            }
        }

        /// <summary>
        /// Tipo della provenienza del paziente: DH, AMB, PS (c.pa.paziente)
        /// </summary>
        public string TipoPaz
        {
            get { return m_tipoPaz; }
            set
            {
                m_tipoPaz = value;
                OnPropertyChanged("TipoPaz");
            }
        }
        /// <summary>
        /// Chiave ana del paziente (se presente)
        /// </summary>
        public Nullable<int> IdAna { get; set; }

        /// <summary>
        /// Codice della CP associata alla richiesta (null se è solo ricoverata)
        /// </summary>
        public Nullable<int> IdCP { get; set; }

        /// <summary>
        /// Idcentro (CUP)
        /// </summary>
        public Nullable<int> IdCentro { get; set; }

        /// <summary>
        /// Indica se l'appuntamento/prestazione si riferisce a una visita specialistica 
        /// (con agenda e priorità) oppure ad una richiesta interna.
        /// Serve in UI per mostrare o nascondere il filtro per la priorità 
        /// e un array non editabile per la gestione di una più richieste di visita su agende diverse
        /// </summary>
        public bool IsShowColumnAgenda
        {
            get { return m_IsShowColumnAgenda; }
            // Raises no PropertyChanged, so a bound view keeps the value it read when the binding
            // was made.
            set
            {
                m_IsShowColumnAgenda = value;
            }
        }

        public bool IsShowColumnPriorita
        {
            get { return m_IsShowColumnPriorita; }
            // Same as IsShowColumnAgenda: no notification is raised on change.
            set
            {
                m_IsShowColumnPriorita = value;
            }
        }
        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. The name passed is not checked against the
        /// real properties.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,
                new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }

#endregion


}
