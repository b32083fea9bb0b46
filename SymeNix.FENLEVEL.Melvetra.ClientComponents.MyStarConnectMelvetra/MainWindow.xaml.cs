/*
 * Hosts the application's main, left and right frames and drives them from the shared
 * ContentNavigator in Instances.Instance. The constructor subscribes to its navigate,
 * request-to-navigate and dispatch-changes events, then asks it for the login page. A navigation
 * request can be cancelled while the current main page refuses to be left. An approved navigation
 * clears each changed frame's journal and loads the new page, showing a wait cursor that
 * Frame_ContentRendered resets. Change notifications go to the other frames' pages later on the
 * dispatcher. After loading, the window adds closing cleanup of saved progress state, F11
 * full-screen switching and a periodic auth check.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Timers;
using System.Windows.Threading;

using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.UserControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Properties;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using PagesEnum = SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses.Pages;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Propietà & Campi

        /// <summary>
        /// Registered with a default of false; the CLR wrapper only forwards to GetValue/SetValue,
        /// so bindings and animations that set the dependency property directly never pass through
        /// it.
        /// </summary>
        public static readonly DependencyProperty IsScreenLockedProperty = DependencyProperty.Register("IsScreenLocked", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));

        public bool IsScreenLocked
        {
            get
            {
                return (bool)GetValue(IsScreenLockedProperty);
            }
            set
            {
                SetValue(IsScreenLockedProperty, value);
            }
        }

        // This property must have public visibility, 
        // otherwise binding an animation wont work.

        /// <summary>
        /// Memorizzo le informazioni della finestra
        /// (molto utile per poter passare da Mezzo schermo a Full Screen e
        /// viceversa
        /// </summary>
        private double _lastHeight;
        /// <summary>
        /// These saved values are read back only when leaving full screen, and SwitchFullScreen
        /// writes them before WindowStyle becomes None.
        /// </summary>
        private double _lastWidth;
        private Point _lastPosition;
        private WindowState _lastState;
        /// <summary>
        /// Same object as Instances.Instance.ContentNavigator, kept here so the handlers can call
        /// GotoPage and NotifyChanges on it.
        /// </summary>
        private ContentNavigator _contentNavigator;
        #endregion

        #region Contructors

        public MainWindow()
        {
            int tipoVersione;

            // Convert.ToInt32 gives 0 when the key is absent and throws FormatException for
            // non-numeric text, which would stop the window being built.
            tipoVersione = Convert.ToInt32(ConfigurationManager.AppSettings["TipoVersione"]);

            // Must run first: the frames and WindowsContainer used below are created by the XAML.
            InitializeComponent();

            Instances.Instance.ApplicationName = Properties.Resources.APPLICATION_NAME;

            _contentNavigator = Instances.Instance.ContentNavigator;

            // The handlers are attached before the GotoPage call below, so any events that call
            // raises already reach this window.
            Instances.Instance.ContentNavigator.OnNavigateTo += ContentNavigator_OnNavigateTo;
            Instances.Instance.ContentNavigator.OnRequestToNavigate += ContentNavigator_OnRequestToNavigate;
            Instances.Instance.ContentNavigator.OnDispatchChanges += ContentNavigator_OnDispatchChanges;

            Instances.Instance.WindowsContainer = this.WindowsContainer;

            this.Loaded += MainWindow_Loaded;

            // Starts on LoginPage, with EmptyPage for the other two page slots.
            _contentNavigator.GotoPage(null, PagesEnum.LoginPage, PagesEnum.EmptyPage, PagesEnum.EmptyPage);

            // Removing the gestures turns off the keyboard shortcuts for browse back, forward and
            // refresh, so frame journals can't be walked or pages reloaded from the keyboard. The
            // commands are static, so this holds for the whole process.
            NavigationCommands.BrowseBack.InputGestures.Clear();
            NavigationCommands.BrowseForward.InputGestures.Clear();
            NavigationCommands.Refresh.InputGestures.Clear();

        }

        /// <summary>
        /// Sends a change to every frame page except the one that raised it. For example, if the
        /// left page is the sender, the main and right pages receive it. Each frame's content is
        /// copied to a local before BeginInvoke, so the delegate reaches the page shown now even if
        /// the frame navigates before ContextIdle.
        /// </summary>
        private void ContentNavigator_OnDispatchChanges(object sender, DispatchChangesEventArgs e)
        {
            if (MainFrame.Content != null && MainFrame.Content != sender)
            {
                // Siccome la propagazione è entro la UI thread,
                // possibili crash su reentrance della gerarchia degli oggetti.                                
                object mainContent = MainFrame.Content;
                this.Dispatcher.BeginInvoke(
                    new Action(() => { (mainContent as BasePage).OnReceiveChanges(sender, e); }), DispatcherPriority.ContextIdle);
            }
            if (RightFrame.Content != null && RightFrame.Content != sender)
            {
                // Siccome la propagazione è entro la UI thread,
                // possibili crash su reentrance della gerarchia degli oggetti.                                
                object rightContent = RightFrame.Content;
                this.Dispatcher.BeginInvoke(
                    new Action(() => { (rightContent as BasePage).OnReceiveChanges(sender, e); }), DispatcherPriority.ContextIdle);
            }
            if (LeftFrame.Content != null && LeftFrame.Content != sender)
            {
                // Siccome la propagazione è entro la UI thread,
                // possibili crash su reentrance della gerarchia degli oggetti.                                
                object leftContent = LeftFrame.Content;
                this.Dispatcher.BeginInvoke(
                    new Action(() => { (leftContent as BasePage).OnReceiveChanges(sender, e); }), DispatcherPriority.ContextIdle);
            }
        }

        /// <summary>
        /// Navigation is cancelled only when the main page implements ICheckCanLeavePage, a user is
        /// logged in and not logged out, and CanLeavePage returns false. Because of
        /// short-circuiting, CanLeavePage is not even called after a logout, so the login page
        /// opens without a prompt.
        /// </summary>
        private void ContentNavigator_OnRequestToNavigate(object sender, ContentNavigationEventArgs e)
        {
            /* Verifica se si vuole abbandonare la pagina corrente o meno
             * se il logout è vero (per effetto di timeout) bypasso tutto e passo alla pagina di login senza chiedere
             * alcuna conferma
             */
            if (MainFrame.Content is ICheckCanLeavePage &&
                Instances.Instance.LoggedUser != null &&
                !Instances.Instance.LoggedUser.Logout &&
                !(MainFrame.Content as ICheckCanLeavePage).CanLeavePage())
            {
                e.CancelNavigation = true;
            }

            // A CancelNavigation notice is broadcast whenever the target is neither Welcome nor
            // Home, or the move was cancelled. The window is the sender, so no frame page is
            // skipped.
            if ((e.MainPage != PagesEnum.WelcomePage && e.MainPage != PagesEnum.HomePage) || e.CancelNavigation)
                _contentNavigator.NotifyChanges(this, new DispatchChangesEventArgs(new DispatchedObject(PageNotifications.CancelNavigation, null)));
        }

        /// <summary>
        /// Calls RemoveBackEntry until it returns null, emptying the back journal. Forward entries
        /// are not touched by this loop.
        /// </summary>
        private void ClearFrame(Frame frame)
        {
            if (frame.CanGoBack || frame.CanGoForward)
            {
                // svuoto la lista degli stati della pagina
                for (JournalEntry cleared = frame.RemoveBackEntry(); cleared != null; cleared = frame.RemoveBackEntry())
                {
                }
            }
        }

        /// <summary>
        /// The wait cursor stays on until Frame_ContentRendered resets it. It is cleared here only
        /// when no frame changes. Each new page gets the frame that hosts it as its MainFrame, so a
        /// left page's MainFrame is LeftFrame.
        /// </summary>
        private void ContentNavigator_OnNavigateTo(object sender, ContentNavigationEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;


            if (e.IsToPageChanged)
            {
                ClearFrame(this.MainFrame);

                if (e.ToPage != null)
                    e.ToPage.MainFrame = MainFrame;

                MainFrame.Navigate(e.ToPage);
            }

            if (e.IsLeftPageChanged)
            {
                ClearFrame(this.LeftFrame);

                if (e.LeftPage != null)
                    e.LeftPage.MainFrame = LeftFrame;

                LeftFrame.Navigate(e.LeftPage);
            }

            if (e.IsRightPageChanged)
            {
                ClearFrame(this.RightFrame);

                if (e.RightPage != null)
                    e.RightPage.MainFrame = RightFrame;

                RightFrame.Navigate(e.RightPage);
            }
            if (!e.IsRightPageChanged && !e.IsLeftPageChanged && !e.IsToPageChanged)
                Mouse.OverrideCursor = null;
        }

        #endregion

        #region Events



        /// <summary>
        /// Resets the wait cursor set in ContentNavigator_OnNavigateTo.
        /// </summary>
        private void Frame_ContentRendered(object sender, EventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Closing is hooked here rather than in the constructor, so a close before Loaded is not
        /// intercepted. Any failure shows the error and closes the window.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Closing += MainWindow_Closing;

                Instances.Instance.NotifyArea = NotifyArea;

                Instances.Instance.PopUpPropieta = ucPopUpProprietaDelDato;

                // The timer arguments are discarded; each raise simply runs CheckAuth.
                Instances.Instance.OnAuthCheck += new ElapsedEventHandler((a, b) =>
                {
                    CheckAuth();
                });

            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException("Errore durante il caricamento dell'applicazione", ex));
                this.Close();
            }
        }

        //
        // si occupa di confermare la chiusura dell'applicazione se l'utente sta utilizzando una pagina
        // che non può essere abbandonata e di azzerare lo stato di avanzamento salvato.
        //
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // A page that refuses to be left cancels the close, and no saved state is reset.
                if ((MainFrame.Content as ICheckCanLeavePage) != null)
                {
                    if (!(MainFrame.Content as ICheckCanLeavePage).CanLeavePage())
                    {
                        e.Cancel = true;
                        return;
                    }
                }


                if (Instances.Instance.STATOPROGRESSO != 1) /* se c'e' 1: devo prima mettere in pausa il genera */
                {
                    // The unloaded flag makes UnloadDLL run once, even across repeated close
                    // attempts.
                    if (!Instances.Instance.unloaded)
                    {
                        AggiornamentoFarmaciDataAccess.UnloadDLL();
                        Instances.Instance.unloaded = true;
                    }
                    
                    // Salvare la variabile INSTANCEID per nuovi START
                    Impostazioni.ConfigurationSettings config = new Impostazioni.ConfigurationSettings();

                    // The in-memory progress values and their saved copies are reset to the same
                    // empty or zero values, so the next start finds no instance in progress.
                    Instances.Instance.INSTANCEID = "";
                    Instances.Instance.STATOPROGRESSO = 0;
                    Instances.Instance.STATUSPERCENTAGE = 0;
                    Instances.Instance.SUBSTATUSPERCENTAGE = 0;
                    Instances.Instance.SUBSTATUSPERCENTAGEDESCRIPTION = String.Empty;
                    Instances.Instance.MESSAGGI = String.Empty;
                    config.openConfiguration();
                    config.writeCustomKey("INSTANCEID", "INSTANCEID", "");
                    config.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
                    config.writeCustomKey("STATUSPERCENTAGE", "STATUSPERCENTAGE", "0");
                    config.writeCustomKey("SUBSTATUSPERCENTAGE", "SUBSTATUSPERCENTAGE", "0");
                    config.writeCustomKey("SUBSTATUSPERCENTAGEDESCRIPTION", "SUBSTATUSPERCENTAGEDESCRIPTION", String.Empty);
                    config.writeCustomKey("MESSAGGI", "MESSAGGI", String.Empty);
                    config.SaveConfiguration();
                }
            }
            catch (ThrownException ex)
            {
                // Errors are only shown; the close is not cancelled.
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException("Errore durante la chiusura dell'applicazione", ex));
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // e.Handled is left false, so F11 still reaches the focused control.
                if (e.Key == Key.F11) SwitchFullScreen();
            }
            catch (Exception f)
            {
                MessageBoxEx.ShowError(new ThrownException(f.Message, f));
            }
        }

        /// <summary>
        /// WindowStyle.None marks full screen. Going in, the geometry is saved first, then the
        /// window is sized to the primary screen. WindowState is set to Normal before the style
        /// changes because a maximized window ignores Width and Height. Coming out, the saved state
        /// is restored and then the size and position.
        /// </summary>
        private void SwitchFullScreen()
        {   //Determino se la finestra é in FullScreen o meno
            if (WindowStyle == WindowStyle.None)
            {
                WindowStyle = WindowStyle.SingleBorderWindow;
                WindowState = _lastState;
                ResizeMode = ResizeMode.CanResize;
                Topmost = false;
                Width = _lastWidth;
                Height = _lastHeight;
                Left = _lastPosition.X;
                Top = _lastPosition.Y;
                menuPanelButton.AutoHide = false;
                infoPanelButton.AutoHide = false;
            }
            else
            {
                _lastPosition = this.PointToScreen(new Point(0, 0));
                _lastHeight = Height;
                _lastWidth = Width;
                _lastState = WindowState;
                Topmost = true;
                Width = SystemParameters.PrimaryScreenWidth;
                Height = SystemParameters.PrimaryScreenHeight;
                Top = 0;
                Left = 0;
                WindowState = WindowState.Normal;
                WindowStyle = WindowStyle.None;
                ResizeMode = ResizeMode.NoResize;
                menuPanelButton.AutoHide = true;
                infoPanelButton.AutoHide = true;
            }
        }

        /// <summary>
        /// Moves the panel that raised the event: the menu goes to row 1 when auto-hiding,
        /// otherwise row 0; the info panel goes to row 1, otherwise row 2.
        /// </summary>
        private void Menu_OnAutoHideChanged(object sender, EventArgs e)
        {
            try
            {
                if (Equals(sender, menuPanelButton))
                    Grid.SetRow(menuPanelButton, (menuPanelButton.AutoHide ? 1 : 0));

                else if (Equals(sender, infoPanelButton))
                    Grid.SetRow(infoPanelButton, (infoPanelButton.AutoHide ? 1 : 2));
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception f)
            {
                MessageBoxEx.ShowError(new ThrownException(f.Message, f));
            }
        }

        private void FullScreen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SwitchFullScreen();
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception f)
            {
                MessageBoxEx.ShowError(new ThrownException(f.Message, f));
            }
        }
        #endregion

        /// <summary>
        /// Without OAuth the server is pinged; with OAuth the token is checked. Both run at
        /// Background priority.
        /// </summary>
        private void CheckAuth()
        {
            if (!Instances.Instance.VersioneOAuth)
            {
                //Effettuo il ping
                this.RunAsync(() => CommonControlsDataAccess.Ping(), System.Windows.Threading.DispatcherPriority.Background, true);
            }
            else
            {
                //Ottengo un nuovo TOKEN
                this.RunAsync(() => CheckToken(), System.Windows.Threading.DispatcherPriority.Background, true);
            }
        }

        /// <summary>
        /// Refreshes once expiry is at most 10 minutes away. For example, if ExpiresOn is 12:05 UTC
        /// and it is 11:56, then 11:55 &lt;= 11:56 and a refresh happens. A token without ExpiresOn
        /// is never refreshed here.
        /// </summary>
        private void CheckToken()
        {
            OAuth token = Instances.Instance.LoggedUser.OAuth;
            if (token != null)
            {
                if (token.ExpiresOn.HasValue && ((token.ExpiresOn.Value.AddMinutes(-10) <= DateTime.UtcNow)))
                {
                    if (!Instances.Instance.UseNewTokenService)
                    {
                        Instances.Instance.RestManager.RefreshToken();
                    }
                    else
                    {
                        /* refresh del token fatto dal nuovo webtoken service core */ 
                        CommonControlsDataAccess.RefreshToken();
                    }
                }
            }
        }

        /// <summary>
        /// Minimized is never stored, so LastNonMinimizedState always holds Normal or Maximized to
        /// restore to.
        /// </summary>
        private void This_StateChanged(object sender, EventArgs e)
        {
            if (WindowState != WindowState.Minimized)
                Instances.Instance.LastNonMinimizedState = WindowState;
        }
    }
}
