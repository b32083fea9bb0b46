/*
 * Starts, cancels and monitors a drug-update job, showing two progress values, a sub-step
 * description and a timestamped log. Outside local mode the page checks and loads a plugin before
 * starting the job. It then polls the job state every three seconds with a timer whose callbacks
 * are posted to the dispatcher. In local mode it reacts to static notification events instead.
 * Progress is kept in three places that are updated together: the dependency properties, the
 * shared Instance fields, and custom keys saved through ConfigurationSettings. When the server
 * reports Error, Ready or End, progress is reset and the buttons are enabled again; End also swaps
 * in the exit button and opens the log window.
 */
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Timers;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Interaction logic for AggiornamentoFarmaci.xaml
    /// </summary>
    public partial class PgAggiornamentoFarmaci
    {
        /// <summary>
        /// Polling timer created by GetStatus. System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, which is why its handler posts all of its work to the Dispatcher. Only the
        /// latest timer is held here, and the Error, End and Ready branches of the tick stop it.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// True when the logged-in user's centre is flagged IsDiabetologia; it stays false when no
        /// entry in Instance.Centri matches.
        /// </summary>
        private bool _isDiabetologia;

        /// <summary>
        /// Overall progress of the job. On this page it is written only on the UI thread: by the
        /// polling tick or by dispatched notification handlers. It is reset to 0 when the job ends,
        /// fails or returns to Ready.
        /// </summary>
        public double StatusPercentage
        {
            get { return (double)GetValue(StatusPercentageProperty); }
            set { SetValue(StatusPercentageProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so its default value is 0.
        /// </summary>
        public static readonly DependencyProperty StatusPercentageProperty =
          DependencyProperty.Register("StatusPercentage", typeof(double), typeof(PgAggiornamentoFarmaci));

        /// <summary>
        /// Progress of the current sub-step, handled like StatusPercentage; it is reset to 0 in the
        /// same cases.
        /// </summary>
        public double SubStatusPercentage
        {
            get { return (double)GetValue(SubStatusPercentageProperty); }
            set { SetValue(SubStatusPercentageProperty, value); }
        }

        public static readonly DependencyProperty SubStatusPercentageProperty =
          DependencyProperty.Register("SubStatusPercentage", typeof(double), typeof(PgAggiornamentoFarmaci));


        /// <summary>
        /// Text of the current sub-step. It starts as null because it is registered without
        /// metadata. The polling reset branches leave it unchanged, while the event-driven reset
        /// branches clear it to an empty string.
        /// </summary>
        public string SubStatusPercentageDescription
        {
            get { return (string)GetValue(SubStatusPercentageDescriptionProperty); }
            set { SetValue(SubStatusPercentageDescriptionProperty, value); }
        }

        public static readonly DependencyProperty SubStatusPercentageDescriptionProperty =
          DependencyProperty.Register("SubStatusPercentageDescription", typeof(string), typeof(PgAggiornamentoFarmaci));






        /// <summary>
        /// Builds the page, resumes a job found in progress, wires the local-mode notifications and
        /// reads the centre type. Resuming needs STATOPROGRESSO equal to Running, an INSTANCEID
        /// that parses as a Guid, and non-local mode. The parsed Guid is not used further. The wait
        /// cursor set here is cleared at the end of the constructor.
        /// </summary>
        public PgAggiornamentoFarmaci(ContentNavigator contentNavigator)
            : base(contentNavigator, Instance.RestManager)
        {
            this.InitializeComponent();

            Mouse.OverrideCursor = (Cursors.Wait);

            //metodo per controllare se il processo è in esecuzione all'apertura della pagina
            Guid instanceGuid;
            if (Instance.STATOPROGRESSO == (int)SYMENIX.AggiornamentoFarmaci.ServerManager.StatusProgresso.Running &&
                Guid.TryParse(Instance.INSTANCEID, out instanceGuid) && !LocalDataAccess.Local)
            {
                // While resuming, both buttons stay disabled; a terminal branch of the polling
                // tick enables them again.
                btnAvvia.IsEnabled = false;
                btnVisualizzaLog.IsEnabled = false;
                // Progress and log text are restored from the Instance fields that the polling
                // tick saved. This lets the page show the last known state before the first
                // 3-second tick arrives.
                StatusPercentage = Instance.STATUSPERCENTAGE;
                SubStatusPercentage = Instance.SUBSTATUSPERCENTAGE;
                SubStatusPercentageDescription = Instance.SUBSTATUSPERCENTAGEDESCRIPTION;
                txtLog.Text = Instance.MESSAGGI;
                GetStatus();
            }

            // Local mode uses event notifications instead of polling. The handlers attach to
            // static events on each construction of the page and detach when the page leaves its
            // frame, which the Navigator never brings the same page back to.
            if (LocalDataAccess.Local)
            {
                AggiornamentoFarmaciDataAccess.NotificaMessaggio += AggiornamentoFarmaciDataAccess_NotificaMessaggio;
                AggiornamentoFarmaciDataAccess.NotificaErrore += AggiornamentoFarmaciDataAccess_NotificaErrore;
                AggiornamentoFarmaciDataAccess.NotificaStatusProgresso += AggiornamentoFarmaciDataAccess_NotificaStatusProgresso;
                AggiornamentoFarmaciDataAccess.NotificaStatusPercentage += AggiornamentoFarmaciDataAccess_NotificaStatusPercentage;
                AggiornamentoFarmaciDataAccess.NotificaSubStatusPercentage += AggiornamentoFarmaciDataAccess_NotificaSubStatusPercentage;
                AggiornamentoFarmaciDataAccess.NotificaSubStatusPercentageDescription += AggiornamentoFarmaciDataAccess_NotificaSubStatusPercentageDescription;
                Unloaded += (s, e) =>
                {
                    AggiornamentoFarmaciDataAccess.NotificaMessaggio -= AggiornamentoFarmaciDataAccess_NotificaMessaggio;
                    AggiornamentoFarmaciDataAccess.NotificaErrore -= AggiornamentoFarmaciDataAccess_NotificaErrore;
                    AggiornamentoFarmaciDataAccess.NotificaStatusProgresso -= AggiornamentoFarmaciDataAccess_NotificaStatusProgresso;
                    AggiornamentoFarmaciDataAccess.NotificaStatusPercentage -= AggiornamentoFarmaciDataAccess_NotificaStatusPercentage;
                    AggiornamentoFarmaciDataAccess.NotificaSubStatusPercentage -= AggiornamentoFarmaciDataAccess_NotificaSubStatusPercentage;
                    AggiornamentoFarmaciDataAccess.NotificaSubStatusPercentageDescription -= AggiornamentoFarmaciDataAccess_NotificaSubStatusPercentageDescription;
                };
            }

            //recupero se il centro corrente è un centro diabetologia
            var _centro = Instance.Centri.FirstOrDefault(c => c.IdCentro == Instance.LoggedUser.IdCentro.Value);
            // The lookup above reads LoggedUser.IdCentro.Value, which throws when IdCentro is
            // null, so a logged user with a centre is a precondition for this page.
            if (_centro != null)
                _isDiabetologia = _centro.IsDiabetologia;

            Mouse.OverrideCursor = null;
        }

        #region eventi

        /// <summary>
        /// Starts the update job from the Avvia button.
        /// </summary>
        private void btnAvvia_Click(object sender, RoutedEventArgs e)
        {
            AvviaAggiornamento();
        }

        /// <summary>
        /// Starts the update job. Both buttons are disabled and the log is cleared first; each
        /// failure path enables them again and clears the cursor. Worked path outside local mode
        /// with Instance.unloaded set: CheckPlugin returns "0", UpdatePlugin returns "1" and
        /// LoadDLL returns "1", so execution reaches StartAggiornamento. Had CheckPlugin returned
        /// "1", UpdatePlugin would have been skipped and LoadDLL called directly.
        /// </summary>
        private void AvviaAggiornamento()
        {
            try
            {
                btnAvvia.IsEnabled = false;
                btnVisualizzaLog.IsEnabled = false;

                Mouse.OverrideCursor = (Cursors.Wait);
                txtLog.Text = string.Empty;

                EsitoOperazione retValue;

                // The plugin is checked only when Instance.unloaded is set and the mode is not
                // local. A CheckPlugin result of "0" triggers UpdatePlugin, and the result must
                // then be "1" before LoadDLL runs. Any other outcome shows the message and aborts,
                // with the buttons enabled again.
                if (Instance.unloaded && !LocalDataAccess.Local)
                {
                    // This stays empty unless UpdatePlugin or LoadDLL sets it. A CheckPlugin
                    // result other than "0" or "1" therefore reaches the error box with empty
                    // text.
                    string message = string.Empty;

                    string outcome = AggiornamentoFarmaciDataAccess.CheckPlugin();
                    if (outcome == "0")
                        outcome = AggiornamentoFarmaciDataAccess.UpdatePlugin(out message);

                    if (outcome == "1")
                    {
                        //Aggiorno la dll locale con quella scaricata dal server
                        outcome = AggiornamentoFarmaciDataAccess.LoadDLL(out message);
                        if (outcome != "1") 
                        {
                            MessageBox.Show(message, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                            btnAvvia.IsEnabled = true;
                            btnVisualizzaLog.IsEnabled = true;
                            Mouse.OverrideCursor = null;
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(message, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                        btnAvvia.IsEnabled = true;
                        btnVisualizzaLog.IsEnabled = true;
                        Mouse.OverrideCursor = null;
                        return;
                    }
                }

                // The job is started with the logged user's login id and centre id; IdCentro.Value
                // requires a centre to be set.
                retValue = AggiornamentoFarmaciDataAccess.StartAggiornamento(Instance.LoggedUser.IdLogin, Instance.LoggedUser.IdCentro.Value);

                if (!retValue.IsOK)
                {
                    MessageBox.Show(retValue.Errore, "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                    btnAvvia.IsEnabled = true;
                    btnVisualizzaLog.IsEnabled = true;
                    Mouse.OverrideCursor = null;
                }
                else
                {
                    ConfigurationSettings impostazioni = new ConfigurationSettings();
                    // STATOPROGRESSO must be Start before GetStatus runs, because the polling tick
                    // does nothing unless it finds Start. The same value is saved to the
                    // configuration so the stored state matches.
                    Instance.STATOPROGRESSO = (int)StatusProgresso.Start;
                    impostazioni.openConfiguration();
                    impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)StatusProgresso.Start).ToString());
                    impostazioni.SaveConfiguration();

                    // Outside local mode this starts the 3-second polling. In local mode GetStatus
                    // returns at once and the notification handlers take over, leaving the buttons
                    // disabled until a Ready, Error or End notification arrives.
                    GetStatus();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from plugin handling or from StartAggiornamento end up here and are
                // shown with their full text.
                MessageBox.Show(ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);

                btnAvvia.IsEnabled = true;
                btnVisualizzaLog.IsEnabled = true;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Cancels the running job from the Annulla button.
        /// </summary>
        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            AnnullaAggiornamento();
        }

        /// <summary>
        /// Cancels a job only while STATOPROGRESSO is Start; in any other state the call does
        /// nothing and shows nothing. Annulla is disabled during the confirmation and the stop
        /// call, and answering No re-enables it. The timer and STATOPROGRESSO are left as they are.
        /// The next poll therefore reads whatever state the server reports after the stop and
        /// resets the page from that branch.
        /// </summary>
        private void AnnullaAggiornamento()
        {
            try
            {
                if (Instance.STATOPROGRESSO == (Int32)StatusProgresso.Start)
                {
                    btnAnnulla.IsEnabled = false;

                    if (MessageBox.Show("Si desidera interrompere l'aggiornamento dei farmaci?", Instance.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        btnAnnulla.IsEnabled = true;
                        return;
                    }

                    try
                    {
                        Mouse.OverrideCursor = (Cursors.Wait);
                        // A failed stop only shows the error. Either way, the finally block
                        // enables Annulla, Avvia and Visualizza log again.
                        EsitoOperazione retValue = AggiornamentoFarmaciDataAccess.StopAggiornamento();
                        if (!retValue.IsOK)
                            MessageBox.Show(retValue.Errore, "ERRORE", MessageBoxButton.OK, MessageBoxImage.Error);
                        else
                        {
                            // Only a confirmed stop is written to the log.
                            WriteLog("Aggiornamento annullato dall'utente.");
                        }
                    }
                    finally
                    {
                        btnAnnulla.IsEnabled = true;
                        btnAvvia.IsEnabled = true;
                        btnVisualizzaLog.IsEnabled = true;
                        Mouse.OverrideCursor = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        #endregion

        #region metodi

        /// <summary>
        /// Starts polling the job state every 3000 ms; it returns at once in local mode, where
        /// events replace polling. Each call creates a new Timer and assigns it to _timer. The
        /// Elapsed handler posts its work with BeginInvoke, so UI, Instance and configuration
        /// updates all run on the UI thread. A tick does nothing unless STATOPROGRESSO equals
        /// Start. Otherwise the server state picks a branch: Error, End and Ready stop the timer
        /// and reset, and any other state copies progress forward.
        /// </summary>
        private void GetStatus()
        {
            if (LocalDataAccess.Local)
                return;

            // System.Timers.Timer repeats by default because AutoReset is true, so the handler
            // keeps firing until a branch calls Stop.
            _timer = new Timer(3000);
            _timer.Elapsed += (s, ex) =>
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (Instance.STATOPROGRESSO == (Int32)StatusProgresso.Start)
                    {
                        StatoAggiornamento statoAggionamento;

                        try
                        {
                            statoAggionamento = AggiornamentoFarmaciDataAccess.GetStatoAggiornamento();
                        }
                        catch (Exception exc)
                        {
                            // A failed status request becomes a Ready state carrying the exception
                            // text. It then falls into the Ready branch below, which stops polling
                            // and resets the page but does not display Errore.
                            statoAggionamento = new StatoAggiornamento()
                            {
                                StatusProgresso = StatusProgresso.Ready,
                                Errore = exc.ToString()
                            };
                        }
                        // A new configuration object is opened on each tick; each branch writes
                        // its keys and then calls SaveConfiguration.
                        ConfigurationSettings impostazioni = new ConfigurationSettings();
                        impostazioni.openConfiguration();

                        if (statoAggionamento.StatusProgresso == StatusProgresso.Error)
                        {
                            // Error branch. The timer is stopped first so it raises no further
                            // ticks while the message boxes below are open. STATOPROGRESSO holds
                            // the error value only until StopAggiornamento returns. After that,
                            // Instance and the stored keys are reset to Ready with zero progress
                            // and empty messages, and Errore is shown last.
                            _timer.Stop();

                            WriteLog(statoAggionamento.Messaggi);
                            //Cambio il valore localmente
                            Instance.STATOPROGRESSO = (int)statoAggionamento.StatusProgresso;

                            EsitoOperazione retValue = AggiornamentoFarmaciDataAccess.StopAggiornamento();
                            if (!retValue.IsOK)
                                MessageBox.Show(retValue.Errore, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);

                            StatusPercentage = 0;
                            SubStatusPercentage = 0;
                            Instance.STATOPROGRESSO = (int)StatusProgresso.Ready;
                            Instance.STATUSPERCENTAGE = 0;
                            Instance.SUBSTATUSPERCENTAGE = 0;
                            Instance.SUBSTATUSPERCENTAGEDESCRIPTION = string.Empty;
                            Instance.MESSAGGI = string.Empty;

                            impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)StatusProgresso.Ready).ToString());
                            impostazioni.writeCustomKey("STATUSPERCENTAGE", "STATUSPERCENTAGE", "0");
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGE", "SUBSTATUSPERCENTAGE", "0");
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGEDESCRIPTION", "SUBSTATUSPERCENTAGEDESCRIPTION", string.Empty);
                            impostazioni.writeCustomKey("MESSAGGI", "MESSAGGI", string.Empty);

                            impostazioni.SaveConfiguration();

                            btnAvvia.IsEnabled = true;
                            btnVisualizzaLog.IsEnabled = true;
                            Mouse.OverrideCursor = null;

                            MessageBox.Show(statoAggionamento.Errore, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                        //Metodo chiamato ogni 3 secondi per recuperare lo status dell'aggiornamento
                        else if (statoAggionamento.StatusProgresso == StatusProgresso.End)
                        {
                            // End branch. Instance is set to Ready, while the stored
                            // STATOPROGRESSO key receives the End value taken from the server
                            // state.
                            _timer.Stop();

                            WriteLog(statoAggionamento.Messaggi);
                            // Clearing the list after logging does not affect the log, because
                            // WriteLog has already built each line from the string.
                            statoAggionamento.Messaggi.Clear();

                            StatusPercentage = 0;
                            SubStatusPercentage = 0;

                            Instance.STATOPROGRESSO = (int)StatusProgresso.Ready;
                            Instance.STATUSPERCENTAGE = 0;
                            Instance.SUBSTATUSPERCENTAGE = 0;
                            Instance.SUBSTATUSPERCENTAGEDESCRIPTION = string.Empty;
                            Instance.MESSAGGI = string.Empty;

                            impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)statoAggionamento.StatusProgresso).ToString());
                            impostazioni.writeCustomKey("STATUSPERCENTAGE", "STATUSPERCENTAGE", "0");
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGE", "SUBSTATUSPERCENTAGE", "0");
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGEDESCRIPTION", "SUBSTATUSPERCENTAGEDESCRIPTION", string.Empty);
                            impostazioni.writeCustomKey("MESSAGGI", "MESSAGGI", string.Empty);

                            impostazioni.SaveConfiguration();

                            btnAvvia.IsEnabled = true;
                            btnVisualizzaLog.IsEnabled = true;
                            Mouse.OverrideCursor = null;

                            // The main window is restored from minimized so the completion message
                            // can be seen.
                            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                                Application.Current.MainWindow.WindowState = WindowState.Normal;

                            // After success, Esci and Visualizza log remain available, while Avvia
                            // and Annulla are collapsed.
                            btnEsci.Visibility = Visibility.Visible;
                            btnAnnulla.Visibility = Visibility.Collapsed;
                            btnAvvia.Visibility = Visibility.Collapsed;

                            MessageBox.Show("Aggiornamento farmaci terminato correttamente.", Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Information);

                            //aggiunto per reinserire a bloccare il dispatcher
                            this.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

                            // The empty Invoke above runs at Background priority. It lets queued
                            // work of higher priority, such as rendering the reset progress and
                            // the button changes, run before the modal log window opens.
                            VisualizzaLogAggiornamento();

                            return;
                        }
                        //Metodo chiamato ogni 3 secondi per recuperare lo status dell'aggiornamento
                        else if (statoAggionamento.StatusProgresso == StatusProgresso.Ready)
                        {
                            // Ready branch. It is reached when the server reports no active job,
                            // for example after a cancel or a failed status request. It resets
                            // like End but leaves the button visibility alone and shows no
                            // message.
                            _timer.Stop();

                            WriteLog(statoAggionamento.Messaggi);
                            statoAggionamento.Messaggi.Clear();

                            StatusPercentage = 0;
                            SubStatusPercentage = 0;
                            Instance.STATOPROGRESSO = (int)statoAggionamento.StatusProgresso;
                            Instance.STATUSPERCENTAGE = 0;
                            Instance.SUBSTATUSPERCENTAGE = 0;
                            Instance.SUBSTATUSPERCENTAGEDESCRIPTION = string.Empty;
                            Instance.MESSAGGI = string.Empty;

                            impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)statoAggionamento.StatusProgresso).ToString());
                            impostazioni.writeCustomKey("STATUSPERCENTAGE", "STATUSPERCENTAGE", "0");
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGE", "SUBSTATUSPERCENTAGE", "0");
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGEDESCRIPTION", "SUBSTATUSPERCENTAGEDESCRIPTION", string.Empty);
                            impostazioni.writeCustomKey("MESSAGGI", "MESSAGGI", string.Empty);

                            impostazioni.SaveConfiguration();

                            btnAvvia.IsEnabled = true;
                            btnVisualizzaLog.IsEnabled = true;
                            Mouse.OverrideCursor = null;

                            return;
                        }
                        else
                        {
                            // Still running. Messages are logged, and progress is copied to the
                            // properties, to Instance and to the configuration, so a reopened page
                            // can resume from Instance.
                            WriteLog(statoAggionamento.Messaggi);
                            statoAggionamento.Messaggi.Clear();

                            StatusPercentage = statoAggionamento.StatusPercentage;
                            SubStatusPercentage = statoAggionamento.SubStatusPercentage;
                            SubStatusPercentageDescription = statoAggionamento.SubStatusPercentageDescription;

                            // The server state overwrites Start here; the server's running state
                            // (InEsecuzione) is the same value as Start, so polling goes on.
                            Instance.STATOPROGRESSO = (int)statoAggionamento.StatusProgresso;
                            Instance.STATUSPERCENTAGE = statoAggionamento.StatusPercentage;
                            Instance.SUBSTATUSPERCENTAGE = statoAggionamento.SubStatusPercentage;
                            Instance.SUBSTATUSPERCENTAGEDESCRIPTION = statoAggionamento.SubStatusPercentageDescription;
                            // txtLog.Text does not yet contain the lines logged in this tick,
                            // because WriteLog appends them through BeginInvoke; they are included
                            // in a later save.
                            Instance.MESSAGGI = txtLog.Text;

                            impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)statoAggionamento.StatusProgresso).ToString());
                            // double.ToString follows the current culture; for example, 42.5 is
                            // stored as "42,5" under an Italian culture.
                            impostazioni.writeCustomKey("STATUSPERCENTAGE", "STATUSPERCENTAGE", statoAggionamento.StatusPercentage.ToString());
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGE", "SUBSTATUSPERCENTAGE", statoAggionamento.SubStatusPercentage.ToString());
                            impostazioni.writeCustomKey("SUBSTATUSPERCENTAGEDESCRIPTION", "SUBSTATUSPERCENTAGEDESCRIPTION", statoAggionamento.SubStatusPercentageDescription);
                            impostazioni.writeCustomKey("MESSAGGI", "MESSAGGI", txtLog.Text);

                            impostazioni.SaveConfiguration();
                        }
                    }
                }));

            // This line is logged before the timer starts, so it appears about three seconds
            // before the first status update.
            WriteLog("Inizializzazione in corso...");
            _timer.Start();
        }

        /// <summary>
        /// Local-mode message notification; WriteLog handles the switch to the UI thread.
        /// </summary>
        void AggiornamentoFarmaciDataAccess_NotificaMessaggio(object sender, string msg)
        {
            WriteLog(msg);
        }

        /// <summary>
        /// Local-mode error notification: it only shows the text and changes no state.
        /// </summary>
        void AggiornamentoFarmaciDataAccess_NotificaErrore(object sender, string msg)
        {
            MessageBox.Show(msg, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Local-mode counterpart of the polling tick, run on the UI thread through BeginInvoke.
        /// Error calls StopAggiornamento and resets to Ready; Ready resets; Running only records
        /// the state. End resets to Ready, stores the End value, swaps the buttons and opens the
        /// log window. Any other value changes nothing. Unlike the polling path, only the
        /// STATOPROGRESSO key is written, and the Instance percentage and message fields are left
        /// unchanged.
        /// </summary>
        void AggiornamentoFarmaciDataAccess_NotificaStatusProgresso(object sender, StatusProgresso status)
        {
            Dispatcher.BeginInvoke(new Action(() =>
                                              {
                                                  ConfigurationSettings impostazioni = new ConfigurationSettings();
                                                  impostazioni.openConfiguration();

                                                  if (status == StatusProgresso.Error)
                                                  {
                                                      Instance.STATOPROGRESSO = (int)status;

                                                      EsitoOperazione retValue = AggiornamentoFarmaciDataAccess.StopAggiornamento();
                                                      if (!retValue.IsOK)
                                                          MessageBox.Show(retValue.Errore, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);

                                                      StatusPercentage = 0;
                                                      SubStatusPercentage = 0;
                                                      SubStatusPercentageDescription = string.Empty;

                                                      Instance.STATOPROGRESSO = (int)StatusProgresso.Ready;

                                                      impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)StatusProgresso.Ready).ToString());
                                                      impostazioni.SaveConfiguration();

                                                      btnAvvia.IsEnabled = true;
                                                      btnVisualizzaLog.IsEnabled = true;
                                                      Mouse.OverrideCursor = null;
                                                  }
                                                  else if (status == StatusProgresso.Ready)
                                                  {
                                                      StatusPercentage = 0;
                                                      SubStatusPercentage = 0;
                                                      SubStatusPercentageDescription = string.Empty;

                                                      Instance.STATOPROGRESSO = (int)status;

                                                      impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)status).ToString());
                                                      impostazioni.SaveConfiguration();

                                                      btnAvvia.IsEnabled = true;
                                                      btnVisualizzaLog.IsEnabled = true;
                                                      Mouse.OverrideCursor = null;
                                                  }
                                                  else if (status == StatusProgresso.Running)
                                                  {
                                                      Instance.STATOPROGRESSO = (int)status;

                                                      impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)status).ToString());
                                                      impostazioni.SaveConfiguration();
                                                  }
                                                  else if (status == StatusProgresso.End)
                                                  {
                                                      StatusPercentage = 0;
                                                      SubStatusPercentage = 0;
                                                      SubStatusPercentageDescription = string.Empty;

                                                      Instance.STATOPROGRESSO = (int)StatusProgresso.Ready;

                                                      impostazioni.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", ((int)status).ToString());
                                                      impostazioni.SaveConfiguration();

                                                      btnAvvia.IsEnabled = true;
                                                      btnVisualizzaLog.IsEnabled = true;
                                                      Mouse.OverrideCursor = null;

                                                      if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                                                          Application.Current.MainWindow.WindowState = WindowState.Normal;

                                                      btnEsci.Visibility = Visibility.Visible;
                                                      btnAnnulla.Visibility = Visibility.Collapsed;
                                                      btnAvvia.Visibility = Visibility.Collapsed;

                                                      MessageBox.Show("Aggiornamento farmaci terminato correttamente.", Instance.ApplicationName,
                                                                      MessageBoxButton.OK, MessageBoxImage.Information);

                                                      //aggiunto per reinserire a bloccare il dispatcher
                                                      this.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

                                                      VisualizzaLogAggiornamento();
                                                  }
                                              }));
        }

        /// <summary>
        /// Posted to the dispatcher because the event may be raised off the UI thread; queued
        /// values are applied in order, so the last one wins.
        /// </summary>
        void AggiornamentoFarmaciDataAccess_NotificaStatusPercentage(object sender, double percentage)
        {
            Dispatcher.BeginInvoke(new Action(() =>
                                                  {
                                                      StatusPercentage = percentage;
                                                  }));
        }

        /// <summary>
        /// Same dispatch pattern as the overall percentage, applied to the sub-step value.
        /// </summary>
        void AggiornamentoFarmaciDataAccess_NotificaSubStatusPercentage(object sender, double percentage)
        {
            Dispatcher.BeginInvoke(new Action(() =>
                                                  {
                                                      SubStatusPercentage = percentage;
                                                  }));
        }

        /// <summary>
        /// Same dispatch pattern, applied to the sub-step description.
        /// </summary>
        void AggiornamentoFarmaciDataAccess_NotificaSubStatusPercentageDescription(object sender, string description)
        {
            Dispatcher.BeginInvoke(new Action(() =>
                                                  {
                                                      SubStatusPercentageDescription = description;
                                                  }));
        }

        /// <summary>
        /// Logs each entry in order; a null or empty list adds nothing, and blank entries are
        /// dropped by the string overload.
        /// </summary>
        private void WriteLog(List<string> listaMsg)
        {
            if (listaMsg != null && listaMsg.Count > 0)
            {
                foreach (string msg in listaMsg)
                {
                    WriteLog(msg);
                }
            }
        }

        /// <summary>
        /// Appends one timestamped line to txtLog. The timestamp is taken when WriteLog is called,
        /// not when the dispatcher runs the append. For example, with a short time of 10:30 and msg
        /// "Avvio", the line is "10:30: Avvio" followed by Environment.NewLine. It can be called
        /// from any thread, since the TextBox update is posted with BeginInvoke.
        /// </summary>
        private void WriteLog(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg))
                return;

            StringBuilder message = new StringBuilder();
            message.AppendFormat("{0}: {1}", DateTime.Now.ToShortTimeString(), msg);
            message.AppendLine();

            Dispatcher.BeginInvoke(new Action(() =>
                                              {
                                                  txtLog.Text += message.ToString();
                                                  // The caret is moved to the end and the box is
                                                  // scrolled there, so the newest line stays visible.
                                                  txtLog.CaretIndex = txtLog.Text.Length;
                                                  txtLog.ScrollToEnd();
                                              }));
        }

        /// <summary>
        /// Ends the whole application with exit code 0.
        /// </summary>
        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown(0);
        }

        #endregion

        /// <summary>
        /// Opens the update log window after the same plugin preparation that starting a job needs.
        /// The window is modal, so the finally block runs only after it closes or after an early
        /// return.
        /// </summary>
        private void btnVisualizzaLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnVisualizzaLog.IsEnabled = false;
                btnAvvia.IsEnabled = false;
                Mouse.OverrideCursor = (Cursors.Wait);

                // This uses the same plugin check and load sequence as AvviaAggiornamento. The
                // finally block re-enables the buttons and clears the wait cursor even on these
                // early returns.
                if (Instance.unloaded && !LocalDataAccess.Local)
                {
                    string message = string.Empty;

                    string outcome = AggiornamentoFarmaciDataAccess.CheckPlugin();
                    if (outcome == "0")
                        outcome = AggiornamentoFarmaciDataAccess.UpdatePlugin(out message);

                    if (outcome == "1")
                    {
                        //Aggiorno la dll locale con quella scaricata dal server
                        outcome = AggiornamentoFarmaciDataAccess.LoadDLL(out message);
                        if (outcome != "1")
                        {
                            MessageBox.Show(message, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(message, Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }

                // The cursor is cleared before the modal window opens so that window does not show
                // the wait cursor.
                Mouse.OverrideCursor = null;
                VisualizzaLogAggiornamento();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                btnVisualizzaLog.IsEnabled = true;
                btnAvvia.IsEnabled = true;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Looks up the logged user's centre again and passes it to WinLogAggiornamenti; it is null
        /// when no centre matches. This runs both after a successful update and from the Visualizza
        /// log button.
        /// </summary>
        private void VisualizzaLogAggiornamento()
        {
            var _centro = Instance.Centri.FirstOrDefault(c => c.IdCentro == Instance.LoggedUser.IdCentro.Value);
            WinLogAggiornamenti logAggiornamenti = new WinLogAggiornamenti(_centro);
            logAggiornamenti.ShowDialog(true);
        }
    }
}
