/*
 * Runs a WPF page that starts a search on the configured remote or local engine, using a month
 * threshold and an HbA1c threshold, and then follows its progress. The Loaded handler prepares the
 * page. It registers a session-expiry handler once per process, initializes the remote run when
 * needed, resumes polling if a run is still marked in progress, and loads the saved settings.
 * Starting a search saves STATOPROGRESSO as "1" and calls GetStatus, which polls
 * DataAccess.GetStato every four seconds and updates the bound properties. The result code of each
 * poll decides whether to keep polling, stop, report an error or navigate to Anagrafica, and every
 * branch saves the new STATOPROGRESSO to the configuration.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Pagination;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MainMenu;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.OneClick.ServerManager.Componenti;
using Stato = SymeNix.OneClick.ServerManager.Componenti.Stato;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SymeNix.OneClick
{
    /// <summary>
    /// Interaction logic for PgAvviaRicerca.xaml
    /// </summary>
    public partial class PgAvviaRicerca : FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses.BasePage
    {
        /// <summary>
        /// Progress shown to the user: 0 while idle or after an error, the server's value while
        /// running, and 100 on completion.
        /// </summary>
        public static readonly DependencyProperty StatusPercentageProperty = DependencyProperty.Register("StatusPercentage", typeof(double), typeof(PgAvviaRicerca), new PropertyMetadata());
        public static readonly DependencyProperty DescrCentroProperty = DependencyProperty.Register("DescrCentro", typeof(string), typeof(PgAvviaRicerca), new PropertyMetadata(string.Empty));
        /// <summary>
        /// Set to InEsecuzione only by GetStatus after it has created the timer, so btnAnnulla can
        /// rely on _timer being non-null whenever it sees this value.
        /// </summary>
        public static readonly DependencyProperty StatoProcessoProperty = DependencyProperty.Register("StatoProcesso", typeof(StatoProcesso), typeof(PgAvviaRicerca), new PropertyMetadata(StatoProcesso.NessunaAzione));
        public static readonly DependencyProperty MessaggioProperty = DependencyProperty.Register("Messaggio", typeof(string), typeof(PgAvviaRicerca), new PropertyMetadata(string.Empty));
        /// <summary>
        /// Filled only when a poll returns status 2, with the count the server reports.
        /// </summary>
        public static readonly DependencyProperty TrovatiProperty = DependencyProperty.Register("Trovati", typeof(int), typeof(PgAvviaRicerca), new PropertyMetadata(0));
        /// <summary>
        /// Becomes true only at the end of a Loaded run that neither threw nor failed remote
        /// initialization.
        /// </summary>
        public static readonly DependencyProperty IsInitOKProperty = DependencyProperty.Register("IsInitOK", typeof(bool), typeof(PgAvviaRicerca), new PropertyMetadata(false));
        /// <summary>
        /// The registered defaults of 7.5 and 24 are the same values btnResetCampi_Click restores.
        /// </summary>
        public static readonly DependencyProperty HbA1cThresholdProperty = DependencyProperty.Register("HbA1cThreshold", typeof(double), typeof(PgAvviaRicerca), new PropertyMetadata(7.5));
        public static readonly DependencyProperty MesiThresholdProperty = DependencyProperty.Register("MesiThreshold", typeof(int), typeof(PgAvviaRicerca), new PropertyMetadata(24));

        /// <summary>
        /// Polling timer, replaced by a new instance on each GetStatus call and stopped by the
        /// terminal status branches or by a successful cancel.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Static, so it is shared by every page instance and the session-expired handler is
        /// attached to the shared RestManager only once per process, even though Loaded can fire
        /// many times.
        /// </summary>
        private static bool firstLoad = false;
        /// <summary>
        /// Read from the "Local" app setting; when it is true, every InizializzaRemoteRun call on
        /// this page is skipped.
        /// </summary>
        private bool isLocal;
        /// <summary>
        /// Recreated on each Loaded and passed to InizializzaRemoteRun here, in the Start handler
        /// and in the plugin-reload path of GetStatus.
        /// </summary>
        private SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common.ConfigRemoteRun configRemoteRun;

        /// <summary>
        /// Initialization lives in Loaded, not here, so it runs again each time the page is loaded
        /// into the visual tree.
        /// </summary>
        public PgAvviaRicerca(ContentNavigator contentNavigator)
            : base(contentNavigator, Instance.RestManager)
        {
            this.InitializeComponent();
            Loaded += PgAvviaRicerca_Loaded;
        }

        #region Properties

        public double StatusPercentage
        {
            get { return (double)GetValue(StatusPercentageProperty); }
            set { SetValue(StatusPercentageProperty, value); }
        }

        public string DescrCentro
        {
            get { return (string)GetValue(DescrCentroProperty); }
            set { SetValue(DescrCentroProperty, value); }
        }

        public StatoProcesso StatoProcesso
        {
            get { return (StatoProcesso)GetValue(StatoProcessoProperty); }
            set { SetValue(StatoProcessoProperty, value); }
        }

        public string Messaggio
        {
            get { return (string)GetValue(MessaggioProperty); }
            set { SetValue(MessaggioProperty, value); }
        }

        public int Trovati
        {
            get { return (int)GetValue(TrovatiProperty); }
            set { SetValue(TrovatiProperty, value); }
        }

        public bool IsInitOK
        {
            get { return (bool)GetValue(IsInitOKProperty); }
            set { SetValue(IsInitOKProperty, value); }
        }

        public double HbA1cThreshold
        {
            get { return (double)GetValue(HbA1cThresholdProperty); }
            set { SetValue(HbA1cThresholdProperty, value); }
        }

        public int MesiThreshold
        {
            get { return (int)GetValue(MesiThresholdProperty); }
            set { SetValue(MesiThresholdProperty, value); }
        }

        #endregion

        private void CloseAllWinEnterPassword(bool result)
        {
            // ToList copies the matching windows first, so each CloseWithResult call runs over a
            // snapshot rather than over the container's live collection.
            Instance.WindowsContainer.OpenWindows.Where(x => x is WinEnterPassword).ToList().ForEach(x =>
            {
                ((WinEnterPassword)x).CloseWithResult(result);
            });
        }

        private void PgAvviaRicerca_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Without this guard, every reload of the page would add another handler, and one
                // session expiry would open several password prompts or logins.
                if (!firstLoad)
                {
                    firstLoad = true;
                    // Auth checks are removed while the handler runs, and restored only on a
                    // successful re-authentication. The OAuth path asks for the password in a
                    // dialog, while the other path logs in again with the stored PasswordTmp.
                    Instance.RestManager.OnSessionExpired += (ss, ee) =>
                    {
                        Instance.RestManager.RemoveAuthCheck();
                        if (Instance.VersioneOAuth)
                        {
                            if (!new WinEnterPassword(Instance.LoggedUser, false).ShowDialog(true, null))
                            {
                                // The DLL is unloaded only when the user asked to log out, no
                                // search is marked running (STATOPROGRESSO is not 1) and it is not
                                // already unloaded.
                                if (Instance.LoggedUser.Logout && Instance.STATOPROGRESSO != 1 && !Instance.unloaded)
                                {
                                    DataAccess.UnloadDLL();
                                }
                                ee.Result = false;
                                CloseAllWinEnterPassword(false);
                                Instance.WindowsContainer.CloseAllWindows();
                                return;
                            }
                            // Any other password windows still open are closed with a positive
                            // result, and auth checking is switched back on.
                            ee.Result = true;
                            CloseAllWinEnterPassword(true);
                            Instance.RestManager.SetAuthCheck();
                            return;
                        }
                        // IdCentro is a nullable whose Value throws when it has no value, and the
                        // exception is not caught inside this handler.
                        var result = UtentiDataAccess.Login(Instance.LoggedUser.Login, Instance.PasswordTmp, Instance.LoggedUser.IdCentro.Value, "", false);
                        // On error the user is told to restart, ee.Result is left unset and the
                        // auth check stays removed.
                        if (result.Status == Status.Error)
                        {
                            MessageBox.Show(result.StatusMessage, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                            MessageBox.Show("Chiudere e rieseguire il programma.", Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                        Instance.RestManager.SetAuthCheck();
                        // The auth check is re-enabled before this test, so a null login result
                        // still restores checking, but ee.Result is not set to true.
                        if (result.Result == null)
                        {
                            return;
                        }
                        
                        ee.Result = true;
                    };
                }
                DescrCentro = Instance.LoggedUser.DescrizioneCentro;
                configRemoteRun = new ConfigRemoteRun();

                // A missing or unparseable "Local" value counts as not local, so remote
                // initialization stays on.
                if (!(Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["Local"], out isLocal)))
                {
                    // Default
                    isLocal = false;
                }
                
                // STATOPROGRESSO 1 means a search was started and never recorded as finished.
                // Polling resumes only if INSTANCEID is also a valid Guid, and loading then goes
                // on to the settings below without returning.
                if (Instance.STATOPROGRESSO == 1 && Guid.TryParse(Instance.INSTANCEID, out Guid _guid))
                {
                    Mouse.OverrideCursor = null;
                    GetStatus();
                }
                else if (!isLocal && Instance.unloaded)
                {
                    string _err = "";
                    if (!DataAccess.InizializzaRemoteRun(configRemoteRun, out _err))
                    {
                        Mouse.OverrideCursor = null;
                        MessageBox.Show(_err, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }

                // Settings are loaded into the shared Instance only once, and later loads reuse
                // the object already in memory.
                if (Instance.SavedSettings == null)
                {
                    string json = string.Empty;
                    if (System.IO.File.Exists(System.IO.Path.Combine(ApplicationPaths.UserSettingsPath, "settings.txt")))
                    {
                        json = System.IO.File.ReadAllText(System.IO.Path.Combine(ApplicationPaths.UserSettingsPath, "settings.txt"));
                        // NUL characters, spaces and line breaks are trimmed so that an empty or
                        // zero-padded file becomes an empty JObject instead of a parse error.
                        Instance.SavedSettings = json.Trim(new[] { '\0', ' ', '\r', '\n' }).Length > 0 ? JObject.Parse(json) : new JObject();
                        if (Instance.SavedSettings["Anagrafica"] == null)
                        {
                            Instance.SavedSettings.Add("Anagrafica", new JObject());
                        }
                        // When Anagrafica exists but lacks CampiGrigliaAnagrafica, the whole
                        // Anagrafica object is replaced by the default, so any other keys under it
                        // are dropped.
                        if (Instance.SavedSettings["Anagrafica"]["CampiGrigliaAnagrafica"] == null)
                        {
                            // Campi di default nella griglia di Anagrafica
                            Instance.SavedSettings["Anagrafica"] = JObject.Parse("{\"CampiGrigliaAnagrafica\":{\"53\":{\"Item1\":1,\"Item2\":\"*\"},\"17\":{\"Item1\":2,\"Item2\":\"*\"},\"60\":{\"Item1\":3,\"Item2\":\"*\"}}}");
                        }
                    }
                    else
                    {
                        // Without a settings file the same default grid layout is built in memory
                        // only, and nothing is written to disk here.
                        Instance.SavedSettings = JObject.Parse("{\"Anagrafica\":{\"CampiGrigliaAnagrafica\":{\"53\":{\"Item1\":1,\"Item2\":\"*\"},\"17\":{\"Item1\":2,\"Item2\":\"*\"},\"60\":{\"Item1\":3,\"Item2\":\"*\"}}}}");
                    }
                }

                IsInitOK = true;
            }
            catch (Exception _ex)
            {
                // Any exception leaves IsInitOK false and shows its full text, including the stack
                // trace.
                Mouse.OverrideCursor = null;
                MessageBox.Show(_ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

        }

        private void GetStatus()
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the body is posted to
            // the UI dispatcher, because dependency properties may only be set on the thread that
            // owns the page.
            _timer = new Timer(4000);
            _timer.Elapsed += (s, ex) =>
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Checked on every tick, so after a cancel or logout has reset STATOPROGRESSO
                    // or LoggedUser, ticks that are already queued do nothing.
                    if (Instance.STATOPROGRESSO == 1 && Instance.LoggedUser != null)
                    {
                        Stato statoProgresso;
                        bool _needReloadDLL = false;
                        try
                        {
                            statoProgresso = DataAccess.GetStato();

                        }
                        catch (Exception _e)
                        {
                            // A failed GetStato becomes status 0, which falls into the 0 branch
                            // below, so the timer stops in both error cases.
                            statoProgresso = new Stato() {  StatusProgresso = 0, Errore = _e.ToString()};

                            // Only a trimmed, upper-cased message equal to this text schedules a
                            // DLL reload and shows no message box. Every other error stops the
                            // timer and is shown.
                            if (_e.Message != null && _e.Message.Trim().ToUpper() == "PLUGIN NON TROVATO")
                            {
                                // Specifico anche errore dopo
                                _needReloadDLL = true;
                            }
                            else
                            {
                                _timer.Stop();
                                MessageBoxEx.Show(statoProgresso.Errore, "ERRORE - GetStatus", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }

                        SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings configSettings = new SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings();
                        configSettings.openConfiguration();

                        // Status -1 is handled as a cancelled run. The timer is stopped, the state
                        // is reset and saved as "0", the server is asked to stop, and the error
                        // text is shown. Any exception thrown in this block is ignored.
                        if (statoProgresso.StatusProgresso == -1)
                        {
                            try
                            {
                                _timer.Stop();
                                Instance.STATOPROGRESSO = statoProgresso.StatusProgresso;
                                StatusPercentage = 0;
                                StatoProcesso = StatoProcesso.NessunaAzione;
                                Instance.STATOPROGRESSO = 0;
                                configSettings.writeCustomKey(sectionName: "STATOPROGRESSO", keyName: "STATOPROGRESSO", keyValue: "0");
                                configSettings.SaveConfiguration();

                                // Stop della elaborazione
                                EsitoOperazione _esitoOperazione = DataAccess.StopRicerca();
                                if (!_esitoOperazione.IsOK)
                                {
                                    MessageBoxEx.Show(_esitoOperazione.Errore, "ERRORE-STOP", MessageBoxButton.OK, MessageBoxImage.Error);
                                }

                                MessageBoxEx.Show(statoProgresso.Errore, "ERRORE - Operazione annullata", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            catch
                            {

                            }

                        }
                        else if (statoProgresso.StatusProgresso == 2)
                        {
                            _timer.Stop();
                            Instance.unloaded = false;
                            StatusPercentage = 100;
                            StatoProcesso = StatoProcesso.NessunaAzione;
                            Messaggio = "Procedura di arruolamento terminata";
                            Trovati = statoProgresso.Trovati;
                            Instance.ListaAnagraficaOneClick = statoProgresso.ListaAnagraficaOneClick;
                            Instance.STATOPROGRESSO = 0;
                            configSettings.writeCustomKey(sectionName: "STATOPROGRESSO", keyName: "STATOPROGRESSO", keyValue: "0");
                            configSettings.SaveConfiguration();

                            // The main window is restored from minimized so the user sees that the
                            // run has finished.
                            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                            {
                                Application.Current.MainWindow.WindowState = WindowState.Normal;
                            }
                            // Invoking an empty action at Background priority waits until the
                            // dispatcher has processed all queued work of higher priority, so the
                            // new progress values and window state are rendered before GotoPage.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, (Action)(() => { }));

                            GotoPage(Pages.InterfacciaDiBase, Pages.Anagrafica, Pages.Anagrafica);
                        }
                        else if (statoProgresso.StatusProgresso == 0)
                        {
                            StatoProcesso = StatoProcesso.NessunaAzione;
                            configSettings.openConfiguration();
                            StatusPercentage = 0;
                            Instance.STATOPROGRESSO = statoProgresso.StatusProgresso;
                            configSettings.writeCustomKey(sectionName: "STATOPROGRESSO", keyName: "STATOPROGRESSO", keyValue: statoProgresso.StatusProgresso.ToString());
                            configSettings.SaveConfiguration();
                            _timer.Stop();

                        }
                        else
                        {
                            Instance.unloaded = false;
                            Messaggio = statoProgresso.Messaggio;
                            StatusPercentage = statoProgresso.StatusPercentage;
                            configSettings.openConfiguration();
                            configSettings.writeCustomKey(sectionName: "STATOPROGRESSO", keyName: "STATOPROGRESSO", keyValue: statoProgresso.StatusProgresso.ToString());
                            configSettings.SaveConfiguration();
                            Instance.STATOPROGRESSO = statoProgresso.StatusProgresso;
                        }

                        // The plugin reload runs after the status branch. With a status of 0 the
                        // timer is already stopped, so it only prepares the next start.
                        if (_needReloadDLL)
                        {
                            // Ricarico DLL
                            try
                            {
                                string _err = "";
                                if (!DataAccess.InizializzaRemoteRun(configRemoteRun, out _err))
                                {
                                    // Marking the DLL unloaded makes the next Loaded or Start
                                    // click try InizializzaRemoteRun again.
                                    Instance.unloaded = true;
                                    Mouse.OverrideCursor = null;
                                    MessageBox.Show(_err, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                            }
                            catch
                            {
                                Instance.unloaded = true;
                                // Non faccio messaggi se non ce la fa
                            }
                        }

                    }
                }));
            };
            // Set before the first tick, which comes only after four seconds, so the page shows
            // the running state at once.
            Messaggio = "Inizializzazione in corso...";
            StatoProcesso = StatoProcesso.InEsecuzione;
            _timer.Start();
        }

        /// <summary>
        /// Before starting, the remote run is initialized again if it was unloaded, in the same way
        /// as in Loaded, and a failure aborts the start.
        /// </summary>
        private void btnAvviaRicerca_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                EsitoOperazione esito;
                if (!isLocal && Instance.unloaded)
                {
                    string _err = "";
                    if (!DataAccess.InizializzaRemoteRun(configRemoteRun, out _err))
                    {
                        Mouse.OverrideCursor = null;
                        MessageBox.Show(_err, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                Mouse.OverrideCursor = Cursors.Wait;
                // The search is started for the user's centre with the current MesiThreshold and
                // HbA1cThreshold values, which are bound to the input fields.
                esito = DataAccess.StartRicerca(Instance.LoggedUser.IdCentro.Value, MesiThreshold, HbA1cThreshold);
                if (!esito.IsOK)
                {
                    MessageBoxEx.Show(esito.Errore, "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings configSettings = new SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings();
                    configSettings.openConfiguration();
                    // "1" is saved before polling begins, so after a restart Loaded sees
                    // STATOPROGRESSO 1 and resumes polling instead of starting a new run.
                    configSettings.writeCustomKey(sectionName: "STATOPROGRESSO", keyName: "STATOPROGRESSO", keyValue: "1");
                    configSettings.SaveConfiguration();
                    Instance.STATOPROGRESSO = 1;
                    GetStatus();
                }
            }
            catch (Exception _ex)
            {
                MessageBox.Show(_ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancelling works only while polling is running, and the user must confirm with
                // Yes first.
                if (StatoProcesso == StatoProcesso.InEsecuzione)
                {
                    if (MessageBox.Show("Si desidera interrompere la ricerca?", Instance.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        return;
                    }

                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        EsitoOperazione _esitoOperazione = DataAccess.StopRicerca();
                        // If the call succeeds but IsStopEseguito is false, nothing changes and
                        // polling goes on.
                        if (!_esitoOperazione.IsOK)
                        {
                            Mouse.OverrideCursor = null;
                            MessageBoxEx.Show(_esitoOperazione.Errore, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else if (_esitoOperazione.IsStopEseguito)
                        {
                            _timer.Stop();
                            StatusPercentage = 0;
                            StatoProcesso = StatoProcesso.NessunaAzione;
                            Messaggio = string.Empty;

                            SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings configSettings = new SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings();
                            configSettings.openConfiguration();
                            // STATOPROGRESSO is set to 0 before it is saved, so ticks already
                            // queued see a value other than 1 and skip their work.
                            Instance.STATOPROGRESSO = 0;
                            configSettings.writeCustomKey(sectionName: "STATOPROGRESSO", keyName: "STATOPROGRESSO", keyValue: "0");
                            configSettings.SaveConfiguration();
                          }
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }
            }
            catch (Exception _ex)
            {
                MessageBox.Show(_ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnResetCampi_Click(object sender, RoutedEventArgs e)
        {
            // These are the same defaults registered for the two dependency properties.
            HbA1cThreshold = 7.5;
            MesiThreshold = 24;
        }

        /// <summary>
        /// Lets through digits and the current culture's decimal separator, turns "." or "," into
        /// that separator and rejects every other character. For example, with "," as the
        /// separator, typing "." marks the event handled and starts a new composition containing
        /// ",", while typing "," passes unchanged.
        /// </summary>
        private void Double_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Americano
            if (Char.IsNumber(e.Text[0]))
            {
                return;
            }

            // Globalizzato
            if (e.Text == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
            {
                return;
            }

            if (e.Text == "." || e.Text == ",")
            {
                e.Handled = true;
                // The original input is swallowed and a fresh text composition carrying the
                // culture's separator is started on the same element, so the box receives the
                // separator instead.
                TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, e.OriginalSource as IInputElement, System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                return;
            }
            
            e.Handled = true;
        }

        /// <summary>
        /// Accepts only input whose first character is numeric, so a minus sign cannot be typed and
        /// negative values cannot be entered from the keyboard.
        /// </summary>
        private void Integer_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (Char.IsNumber(e.Text[0]))
            {
                return;
            }

            e.Handled = true;
        }
    }
}
