/*
 * Holds the client's shared runtime state as one lazily created object for the whole process: the
 * signed-in user, the current patient, the REST managers, lookup tables and module settings. Most
 * properties read and write through the base class GetValue/SetValue, and the ReadValue/WriteValue
 * overrides keep values in a private dictionary keyed by name. Only some setters raise
 * PropertyChanged. Order of assignment matters: RestManager must be set before a non-null
 * LoggedUser, because that setter calls into the manager without a null check. Auth ticks from the
 * REST manager are relayed through this object's own OnAuthCheck event, and GetIDEvento maps a
 * date to one of the current patient's events.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Deployment.Application;
using System.Linq;
using System.Timers;
using System.Windows;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.UserControls;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Telemedicina;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

#endregion

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    /// <summary>
    /// Implements INotifyPropertyChanged itself, so a binding to Instance sees only the notices
    /// that OnPropertyChanged raises explicitly below.
    /// </summary>
    public class Instances : PersistentInstances, INotifyPropertyChanged
    {
        #region Membri di PersistentInstances

        /// <summary>
        /// The single shared object. It is assigned only inside the Instance getter, and only while
        /// it is still null.
        /// </summary>
        private static Instances m_Instances;

        /// <summary>
        /// Static lock that makes the null check and the creation in Instance one step, so two
        /// threads reading Instance for the first time cannot each build an object.
        /// </summary>
        private static readonly object m_LockObj = new object();

        /// <summary>
        /// Storage behind ReadValue and WriteValue, keyed by object name. Values of any type share
        /// it, and a name never written reads back as null.
        /// </summary>
        private readonly Dictionary<string, object> m_InstancedObjects = new Dictionary<string, object>();

        #endregion

        /// <summary>
        /// This and the other public fields below are plain fields, not dictionary entries, so
        /// writing them raises no change notice.
        /// </summary>
        public string INSTANCEID = "0";

        public bool unloaded = true;

        #region FUNZIONI E PROCEDURE

        #region Membri di PersistentInstances

        /// <summary>
        /// Read once when the type is initialized. AppSettings yields null when the key is absent,
        /// and later config edits are not seen.
        /// </summary>
        public static string ShortApplicationName = ConfigurationManager.AppSettings["ShortApplicationName"];
        public static string CompanyName = "SYMENIX";

        public int STATOPROGRESSO;

        public double STATUSPERCENTAGE;
        public string SUBSTATUSPERCENTAGEDESCRIPTION = string.Empty;
        public double SUBSTATUSPERCENTAGE;

        public string MESSAGGI = string.Empty;

        public WindowState LastNonMinimizedState;

        #endregion

        /// <summary>
        /// Declared with new, so it hides the base Instance and code that names
        /// PersistentInstances.Instance does not reach this getter. Telemedicina is filled during
        /// creation, so it is set before any caller gets the object. The ClickOnce check is wrapped
        /// so that any failure just leaves IsClickOnceDeployed false.
        /// </summary>
        public static new Instances Instance
        {
            get
            {
                lock (m_LockObj)
                {
                    if (m_Instances == null)
                    {
                        m_Instances = new Instances();

                        m_Instances.Telemedicina = new Telemedicina();

                        try
                        {
                            m_Instances.IsClickOnceDeployed = IsNetworkDeployed();
                        }
                        catch (Exception)
                        {
                            m_Instances.IsClickOnceDeployed = false;
                        }
                    }
                }

                // Returned outside the lock. Once created, the reference is not reassigned, so
                // later readers need no locking.
                return m_Instances;
            }
        }

        /// <summary>
        /// Kept apart from Instance so that a runtime without ClickOnce (no ApplicationDeployment)
        /// fails inside the try above instead of when the Instance getter is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsNetworkDeployed()
        {
            return ApplicationDeployment.IsNetworkDeployed;
        }

        /// <summary>
        /// One of the few setters that raises PropertyChanged, so bindings to ApplicationName
        /// refresh when it is replaced.
        /// </summary>
        public string ApplicationName
        {
            get { return GetValue<string>(); }
            set
            {
                SetValue(value);
                OnPropertyChanged("ApplicationName");
            }
        }

        /// <summary>
        /// Auto-property kept outside the dictionary and written only by the Instance getter at
        /// creation.
        /// </summary>
        public bool IsClickOnceDeployed { get; private set; }

        /// <summary>
        /// Like most properties here, it is stored without raising PropertyChanged, so a binding
        /// will not see a replacement value.
        /// </summary>
        public List<Type> DashboardTiles
        {
            get { return GetValue<List<Type>>(); }
            set { SetValue(value); }
        }

        public int RisultatiMassimiRicercaPaziente
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public ContentNavigator ContentNavigator
        {
            get { return GetValue<ContentNavigator>(); }
            set { SetValue(value); }
        }

        public WindowsContainer WindowsContainer
        {
            get { return GetValue<WindowsContainer>(); }
            set { SetValue(value); }
        }

        public RestManager RestManager
        {
            get { return GetValue<RestManager>(); }
            set
            {
                SetValue(value);
                // Subscribes on the manager read back through the getter, so assigning null throws
                // here. Each assignment adds one more forwarding handler, which passes the
                // manager's ElapsedEventArgs on through OnAuthCheckEvent with this object as
                // sender.
                RestManager.OnAuthCheck += (s, e) => OnAuthCheckEvent(this, e);
            }
        }

        public NotifyArea NotifyArea
        {
            get { return GetValue<NotifyArea>(); }
            set { SetValue(value); }
        }

        public UCPopUpProprietaDelDato PopUpPropieta
        {
            get { return GetValue<UCPopUpProprietaDelDato>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// A second manager stored without the auth-check forwarding that the RestManager setter
        /// attaches.
        /// </summary>
        public RestManager RestManagerNoAuth
        {
            get { return GetValue<RestManager>(); }
            set { SetValue(value); }
        }

        public UtenteLogin LoggedUser
        {
            get { return GetValue<UtenteLogin>(); }
            set
            {
                SetValue(value);

                // A non-null user starts the manager's auth check. This branch expects RestManager
                // to be assigned already, otherwise it throws NullReferenceException after the
                // user has been stored.
                if (value != null)
                {
                    RestManager.SetAuthCheck();
                }
                else
                {
                    // Clearing the user stops the auth check only when a manager exists, so
                    // signing out before any manager was set is allowed.
                    if (RestManager != null)
                        RestManager.RemoveAuthCheck();
                }
                OnPropertyChanged("LoggedUser");
            }
        }

        public bool VersioneOAuth
        {
            get
            {
                var version = ConfigurationManager.AppSettings["Version"];
                var arrayVersion = !string.IsNullOrEmpty(version) ? version.Split('.') : new[] {"10", "9", "10", "0"};

                // True for major above 10, for 10 with minor above 9, or for 10.9 with a third
                // part of at least 11. For example, 10.9.11 passes the third test, 10.9.10 fails
                // all three, and 11.0 passes the first. The parts must be integers for
                // Convert.ToInt32. Also, when the version starts with 10.9, a third part must be
                // present, because the third test indexes it.
                if (Convert.ToInt32(arrayVersion[0]) > 10 ||
                    (Convert.ToInt32(arrayVersion[0]) == 10 && Convert.ToInt32(arrayVersion[1]) > 9) ||
                    (Convert.ToInt32(arrayVersion[0]) == 10 && Convert.ToInt32(arrayVersion[1]) >= 9 &&
                     Convert.ToInt32(arrayVersion[2]) >= 11))
                {
                    return true;
                }

                return false;
            }
        }

        public AnagraficaDinamica Paziente
        {
            get { return GetValue<AnagraficaDinamica>(); }
            set
            {
                SetValue(value);
                OnPropertyChanged("Paziente");
            }
        }

        public LandedPage PaginaSelezionePaziente
        {
            get { return GetValue<LandedPage>(); }
            set { SetValue(value); }
        }

        public InputRicercaPazienti InputRicerca
        {
            get { return GetValue<InputRicercaPazienti>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Handler for patient property changes. It re-raises the two summary-string names on the
        /// current patient so views showing them refresh.
        /// </summary>
        public void CurPaziente_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping the two summary names stops the handler from re-entering itself when it is
            // attached to the patient's own PropertyChanged. It does nothing while no patient is
            // set.
            if (e.PropertyName != "StringaDettaglio" && e.PropertyName != "StringaDettaglioBassa" && Paziente != null)
            {
                ((BaseModel) Paziente).OnPropertyChanged("StringaDettaglio");
                ((BaseModel) Paziente).OnPropertyChanged("StringaDettaglioBassa");
            }
        }

        public ObservableCollection<ImpostazioniAnagrafica> CampiAnagrafica
        {
            get { return GetValue<ObservableCollection<ImpostazioniAnagrafica>>(); }
            set { SetValue(value); }
        }

        public ObservableCollection<AnagraficaDinamica> ListaAnagrafica
        {
            get { return GetValue<ObservableCollection<AnagraficaDinamica>>(); }
            set
            {
                SetValue(value);
                OnPropertyChanged("ListaAnagrafica");
            }
        }

        public ObservableCollection<ImpostazioniAnagrafica> CampiGrigliaAnagrafica
        {
            get { return GetValue<ObservableCollection<ImpostazioniAnagrafica>>(); }
            set { SetValue(value); }
        }


        public ObservableCollection<ImpostazioniAnagrafica> CampiDettaglioAnagrafica
        {
            get { return GetValue<ObservableCollection<ImpostazioniAnagrafica>>(); }
            set { SetValue(value); }
        }

        public ObservableCollection<ImpostazioniAnagrafica> CampiRicercaAnagrafica
        {
            get { return GetValue<ObservableCollection<ImpostazioniAnagrafica>>(); }
            set { SetValue(value); }
        }

        public Dictionary<ModuliEnum, ObservableCollection<TemplateNota>> TemplateNote
        {
            get { return GetValue<Dictionary<ModuliEnum, ObservableCollection<TemplateNota>>>(); }
            set { SetValue(value); }
        }

        public Dictionary<string, List<CodificaAnagrafica>> CodificheAnagrafica
        {
            get { return GetValue<Dictionary<string, List<CodificaAnagrafica>>>(); }
            set { SetValue(value); }
        }

        public ObservableCollection<VisitaSpecialistica> VisitaSpecialistica
        {
            get { return GetValue<ObservableCollection<VisitaSpecialistica>>(); }
            set { SetValue(value); }
        }

        public ObservableCollection<Centro> Centri
        {
            get { return GetValue<ObservableCollection<Centro>>(); }
            set { SetValue(value); }
        }

        public Dictionary<int, string> NomiUtenti
        {
            get { return GetValue<Dictionary<int, string>>(); }
            set { SetValue(value); }
        }

        public Dictionary<int, string> NomiMelvetraMG
        {
            get { return GetValue<Dictionary<int, string>>(); }
            set { SetValue(value); }
        }

        public List<LogAnagTabella> LogAnag
        {
            get { return GetValue<List<LogAnagTabella>>(); }
            set { SetValue(value); }
        }

        public Dictionary<int, List<ClassificazioneGenerale>> ClassificazioniICD9CM
        {
            get { return GetValue<Dictionary<int, List<ClassificazioneGenerale>>>(); }
            set { SetValue(value); }
        }

        public ModelGenerator ModelGenerator
        {
            get { return GetValue<ModelGenerator>(); }
            set { SetValue(value); }
        }

        public string ServiceAddress
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Fixed at 200 and not stored. There is no setter.
        /// </summary>
        public int FadeDuration
        {
            get { return 200; }
        }

        public Dictionary<int, string> FormatoEsami
        {
            get { return GetValue<Dictionary<int, string>>(); }
            set { SetValue(value); }
        }

        public List<GruppoEsameImp> Esami
        {
            get { return GetValue<List<GruppoEsameImp>>(); }
            set { SetValue(value); }
        }

        public DbSettings DbSettings
        {
            get { return GetValue<DbSettings>(); }
            set { SetValue(value); }
        }

        public List<ImpostazioneModulo> ImpostazioniModulo
        {
            get { return GetValue<List<ImpostazioneModulo>>(); }
            set
            {
                // After storing the list, raises notices for the derived flags so their bindings
                // re-read them. IsVisitaEnabled is notified, but its three inputs are not named
                // here.
                SetValue(value);
                OnPropertyChanged("IsPediatriaActived");
                OnPropertyChanged("IsOSDIActived");
                OnPropertyChanged("IsTrendActived");
                OnPropertyChanged("IsDashboardActived");
                OnPropertyChanged("ImpostazioniModulo");
                OnPropertyChanged("IsVisitaEnabled");
            }
        }

        /// <summary>
        /// Each flag below asks ImpostazioniModuloUtil about one numeric setting id. It is computed
        /// on every read, not stored.
        /// </summary>
        public bool IsPediatriaActived
        {
            get { return Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 139); }
        }

        public bool IsOSDIActived
        {
            get { return Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 150); }
        }

        /// <summary>
        /// Inverted: true when setting 184 is not enabled. IsDashboardActived applies the identical
        /// test, so the two always return the same value.
        /// </summary>
        public bool IsTrendActived
        {
            get { return !Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 184); }
        }

        public bool IsDashboardActived
        {
            get { return !Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 184); }
        }

        public bool IsCentroCardiologia
        {
            get { return Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 176); }
        }

        public bool IsPneumologia
        {
            get { return Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 197); }
        }

        public bool IsOculistica
        {
            get { return Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 221); }
        }

        public bool IsEndocrinologia
        {
            get { return Common.ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short) 178); }
        }

        /// <summary>
        /// True if any of the three listed specialties is enabled. IsOculistica does not take part.
        /// </summary>
        public bool IsVisitaEnabled
        {
            get { return IsCentroCardiologia || IsPneumologia || IsEndocrinologia; }
        }

        public SessionSettings SessionSettings
        {
            get { return GetValue<SessionSettings>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Returns null for an unknown name rather than throwing, so a property that was never set
        /// reads as null.
        /// </summary>
        protected override object ReadValue(string ObjectName)
        {
            if (m_InstancedObjects.ContainsKey(ObjectName))
            {
                return m_InstancedObjects[ObjectName];
            }

            return null;
        }

        /// <summary>
        /// The indexer inserts or overwrites, so writing the same name twice keeps only the latest
        /// value.
        /// </summary>
        protected override void WriteValue(string ObjectName, object ObjectValue)
        {
            m_InstancedObjects[ObjectName] = ObjectValue;
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers. The name passed is sent as is, so it must
        /// match the property name exactly for bindings to react.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        #region FUNZIONI

        /// <summary>
        /// Returns the IdED of the current patient's event that covers the date. It returns null
        /// when no patient is set, when no event matches, or when an error was shown to the user.
        /// </summary>
        public int? GetIDEvento(DateTime dataEvento)
        {
            int? idED = null;
            try
            {
                if (Paziente != null)
                {
                    // An event matches if the date lies between DataInizio2 and DataFine, or
                    // between DataInizio and DataFine, or on or after DataInizio when DataFine is
                    // null. A lifted comparison with a null date is false, so open-ended events
                    // match only through the middle test.
                    List<EventoClient> eventoPaziente = Paziente.Eventi.Where(ev =>
                        (dataEvento >= ev.DataInizio2 && dataEvento <= ev.DataFine) ||
                        (dataEvento >= ev.DataInizio && ev.DataFine == null) ||
                        (dataEvento >= ev.DataInizio && dataEvento <= ev.DataFine))
                        .ToList();

                    if (eventoPaziente.Any())
                    {
                        if (eventoPaziente.Count > 1)
                        {
                            // Folds pairwise, keeping the running winner i1 when it starts later
                            // on any of the three comparisons, else taking i2. For example, with A
                            // starting on the 1st and B on the 5th, and each DataInizio2 equal to
                            // its DataInizio, all three tests fail for A against B, so B's IdED is
                            // returned.
                            idED = eventoPaziente.Aggregate((i1, i2) =>
                                i1.DataInizio > i2.DataInizio ||
                                i1.DataInizio > i2.DataInizio2 ||
                                i1.DataInizio2 > i2.DataInizio2
                                    ? i1
                                    : i2).IdED;
                        }
                        else
                        {
                            // The single-match path. FirstOrDefault cannot be null here, since
                            // Any() already held.
                            EventoClient i1 = eventoPaziente.FirstOrDefault();
                            if (i1 != null)
                                idED = i1.IdED;
                        }
                    }
                }
            }
            catch (ThrownException tex)
            {
                // Errors are shown to the user, not rethrown. This includes a null Eventi list,
                // which reaches the general catch below.
                MessageBoxEx.ShowError(tex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }

            // Still null after any exception, because idED is assigned only as the last step of a
            // successful lookup.
            return idED;
        }

        #endregion

        #region Auth

        public event ElapsedEventHandler OnAuthCheck;

        /// <summary>
        /// Raises this object's event with itself as sender. It does nothing when nobody has
        /// subscribed.
        /// </summary>
        private void OnAuthCheckEvent(object sender, ElapsedEventArgs e)
        {
            if (OnAuthCheck != null)
                OnAuthCheck(this, e);
        }

        #endregion

        public bool VersioneCloud
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool DiaWatch
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public Telemedicina Telemedicina
        {
            get { return GetValue<Telemedicina>(); }
            set
            {
                SetValue(value);
                OnPropertyChanged("Telemedicina");
            }
        }

        public string ScoreQ_IndirizzoIPServer
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public int ScoreQ_PortaServer
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }


        /// <summary>
        /// Auto-property kept outside the dictionary, so it bypasses GetValue/SetValue and raises
        /// no notice.
        /// </summary>
        public StatisticheData Statistiche { get; set; }

        public bool UseNewTokenService
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>True when the program was started by another program with its sign-in data.</summary>
        public bool ExternalRun
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Stored without notice, like the other lookup collections. Bindings must re-read after
        /// replacement.
        /// </summary>
        public ObservableCollection<EnteSanitario> EntiSanitari
        {
            get { return GetValue<ObservableCollection<EnteSanitario>>(); }
            set { SetValue(value); }
        }

        /// <summary>Password kept for signing in again when the session expires.</summary>
        public string PasswordTmp
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>User settings saved by the programs (JSON).</summary>
        public Newtonsoft.Json.Linq.JObject SavedSettings
        {
            get { return GetValue<Newtonsoft.Json.Linq.JObject>(); }
            set { SetValue(value); }
        }

        /// <summary>Patients found by the OneClick search.</summary>
        public System.Collections.IList ListaAnagraficaOneClick
        {
            // Typed as non-generic IList, so callers cast the items themselves.
            get { return GetValue<System.Collections.IList>(); }
            set { SetValue(value); }
        }
    }
}
