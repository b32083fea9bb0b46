/*
 * Drives the login page: the first Loaded resets the shared session state in Instance, fills the
 * language list, creates a fresh RestManager whose session-expiry handler asks for the password
 * again, and sets the window branding for cloud or DiaWatch setups. The login button validates the
 * form and calls UtentiDataAccess.Login with the chosen centre. It then handles any
 * password-change or LDAP-notice action, stores the user and module settings in Instance, prepares
 * single sign-on data and navigates to the main menu. Choosing a centre decides whether the PIN
 * field is shown and validated. The page's event handlers report failures through message boxes
 * instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Deployment.Application;
using System.Collections.ObjectModel;
using System.ComponentModel;

using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Configuration;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Properties;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.LocalEntry;
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    /// <summary>
    /// Interaction logic for PgLogin.xaml
    /// </summary>
    public partial class PgLogin : BasePage
    {
        /// <summary>
        /// The default is the executing assembly's four-part version, so the bound text has a value
        /// even before the constructor overwrites it.
        /// </summary>
        public static readonly DependencyProperty CurrentVersionProperty =
            DependencyProperty.Register("CurrentVersion", typeof(string), typeof(PgLogin),
            new PropertyMetadata(Assembly.GetExecutingAssembly().GetName().Version.ToString(4)));

        public string CurrentVersion
        {
            get { return (string)GetValue(CurrentVersionProperty); }
            set { SetValue(CurrentVersionProperty, value); }
        }

        /// <summary>
        /// Property CentriProperty contenente tutti i possibili centri assegnabili all'utente.
        /// </summary>
        public static readonly DependencyProperty CentriProperty =
            DependencyProperty.Register("Centri", typeof(ObservableCollection<Centro>), typeof(PgLogin),
            new PropertyMetadata(null));

        /// <summary>
        /// Property che mantiene la lista dei centri.
        /// </summary>
        public ObservableCollection<Centro> Centri
        {
            get { return (ObservableCollection<Centro>)GetValue(CentriProperty); }
            set { SetValue(CentriProperty, value); }
        }

        /// <summary>
        /// Property LingueProperty contenente tutti le lingue disponibili.
        /// </summary>
        public static readonly DependencyProperty LingueProperty =
            DependencyProperty.Register("Lingue", typeof(List<Lingua>), typeof(PgLogin),
            new PropertyMetadata(null));

        /// <summary>
        /// Property che mantiene la lista delle lingue.
        /// </summary>
        public List<Lingua> Lingue
        {
            get { return (List<Lingua>)GetValue(LingueProperty); }
            set { SetValue(LingueProperty, value); }
        }


        public static readonly DependencyProperty ServiceAddressProperty =
          DependencyProperty.Register("ServiceAddress", typeof(List<KeyValuePair<string, string>>), typeof(PgLogin),
          new PropertyMetadata(null));

        public List<KeyValuePair<string, string>> ServiceAddress
        {
            get { return (List<KeyValuePair<string, string>>)GetValue(ServiceAddressProperty); }
            set { SetValue(ServiceAddressProperty, value); }
        }

        public static readonly DependencyProperty ScoreQProperty =
           DependencyProperty.Register("ScoreQ", typeof(ScoreQCentro), typeof(PgLogin),
           new PropertyMetadata(null));

        public ScoreQCentro ScoreQ
        {
            get { return (ScoreQCentro)GetValue(ScoreQProperty); }
            set { SetValue(ScoreQProperty, value); }
        }

        /// <summary>
        /// Starts false, so the PIN field stays hidden until a centre is selected;
        /// CmbCentro_OnSelectionChanged sets it from the centre and switches vldPinCode validation
        /// on or off to match.
        /// </summary>
        public static readonly DependencyProperty ShowPinCodeProperty =
           DependencyProperty.Register("ShowPinCode", typeof(bool), typeof(PgLogin),
           new PropertyMetadata(false));

        public bool ShowPinCode
        {
            get { return (bool)GetValue(ShowPinCodeProperty); }
            set { SetValue(ShowPinCodeProperty, value); }
        }

        #region Constructors

        /// <summary>
        /// Inizializza una istanza di <see cref="PgLogin"/>
        /// </summary>
        /// <param name="contentNavigator">Interfaccia <see cref="ContentNavigator"/> che rappresenta il navigatore del contenuto principale.</param>
        public PgLogin(ContentNavigator contentNavigator)
            : base(contentNavigator, Instance.RestManager)
        {
            InitializeComponent();
            // Clears any patient left over from a previous session as soon as the page is built;
            // Loaded clears it again together with the logged user.
            Instance.Paziente = null;
            // When the application runs as a ClickOnce deployment, the deployment's version
            // replaces the assembly-version default; otherwise a fixed four-part string is shown.
            if (Instance.IsClickOnceDeployed)
            {
                CurrentVersion = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString(4);
            }
            else
            {
                CurrentVersion = "10.9.5.0";
            }


            // The rest of the setup waits for Loaded because it needs the main window's named
            // elements and the designer check.
            this.Loaded += PgLogin_Loaded;
        }

        #endregion

        #region Methods

        /// <summary>
        /// One-time setup that turns returning to the login page into a logout and prepares
        /// language, REST access and branding. Any exception is shown in a message box, and the
        /// page stays usable.
        /// </summary>
        private void PgLogin_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Inside the XAML designer it returns before touching Instance, configuration or
                // the main window.
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    return;
                }

                // Unsubscribes so that a later Loaded, fired when the page re-enters the visual
                // tree, does not create another RestManager or reset the user again.
                Loaded -= PgLogin_Loaded;

                this.loghi_sid_smd.Visibility = Visibility.Hidden;

                // Clearing the user and patient and closing every tracked window ensures nothing
                // from the previous session survives on the login screen.
                Instance.LoggedUser = null;
                Instance.Paziente = null;
                Instance.WindowsContainer.CloseAllWindows();

                // The language list depends on the application name: a name containing "China"
                // gets two choices, any other name gets one. MessaggioConferma holds the restart
                // prompt written in that language.
                if (Instance.ApplicationName.Contains("China"))
                {
                    Lingue = new List<Lingua>
                    {
                        new Lingua() {Codice = "en-GB", Nome = "English", MessaggioConferma = "Change the language? The application will restart"},
                        new Lingua() { Codice = "zh-CN", Nome = "中文", MessaggioConferma = "更改语言，重新启动该应用程序。" }
                    };
                }
                else
                {
                    Lingue = new List<Lingua>
                    {
                        new Lingua() { Codice = "it-IT", Nome = "Italiano", MessaggioConferma = "Cambiare la lingua? L'applicazione verrà riavviata" }
                    };
                }

                // A new RestManager is built on each first load, so the expiry handler below is
                // attached exactly once to it. The base page got the older Instance.RestManager in
                // the constructor, which is why LoadImpostazioniModulo points RestManager at this
                // one later.
                Instance.RestManager = new RestManager(Instance.ServiceAddress);
                // On session expiry the auth check is removed while the modal password prompt for
                // Instance.LoggedUser is open. ee.Result tells RestManager whether to go on. If
                // the prompt is cancelled, the result is false, other prompts close with false and
                // all windows close. If it succeeds, other prompts close with true and the auth
                // check is restored.
                Instance.RestManager.OnSessionExpired += (ss, ee) =>
                {
                    Instance.RestManager.RemoveAuthCheck();
                    WinEnterPassword winEnterPassword = new WinEnterPassword(Instance.LoggedUser, false);

                    if (!winEnterPassword.ShowDialog(true, null))
                    {
                        ee.Result = false;
                        // Other password prompts opened by further expiries get the same outcome,
                        // so the user answers only once.
                        CloseAllWinEnterPassword(false);
                        Instance.WindowsContainer.CloseAllWindows();
                        return;
                    }

                    ee.Result = true;
                    CloseAllWinEnterPassword(true);
                    Instance.RestManager.SetAuthCheck();
                    return;
                };

                // Copies the shared centre list into the dependency property that cmbCentro binds
                // to.
                this.Centri = Instance.Centri;

                // In the cloud setup the centre picker is hidden and not validated, because the
                // login sends centre 0 and the real centre comes from the user record afterwards.
                if (Instance.VersioneCloud)
                {
                    this.spCentro.Visibility = Visibility.Collapsed;
                    this.valCentro.IsValidationEnabled = false;

                    // Convert.ToInt32 turns a missing TipoVersione key (null) into 0, so neither
                    // branch below matches and only the reset branding with the default icon
                    // remains; non-numeric text throws and is reported by the catch blocks.
                    int TipoVersioneCloud = Convert.ToInt32(ConfigurationManager.AppSettings["TipoVersione"]);

                    Image logoSmall = (Image)Application.Current.MainWindow.FindName("logoSmall");
                    Image logoSmall2 = (Image)Application.Current.MainWindow.FindName("logoSmall2");
                    DockPanel panelLogo = (DockPanel)Application.Current.MainWindow.FindName("panel_logo");
                    Uri resLogoSymenixIcon = new Uri("pack://application:,,,/Images/LogoSYMENIXIcon.ico", UriKind.RelativeOrAbsolute);

                    // Everything is first reset to hidden and transparent, so each branch only
                    // switches on what it needs.
                    logoSmall.Visibility = Visibility.Hidden;
                    logoSmall2.Visibility = Visibility.Hidden;
                    panelLogo.Background = Brushes.Transparent;
                    this.loghi_sid_smd.Visibility = Visibility.Hidden;

                    // Type 1 shows logoSmall, a white logo panel, the loghi_sid_smd strip and a
                    // JPEG window icon. Type 2 shows logoSmall2 and keeps the default icon.
                    if (TipoVersioneCloud == 1)
                    {
                        // SID + MEDICO 
                        logoSmall.Visibility = Visibility.Visible;
                        Instance.ApplicationName = "Smart Digital Clinic";
                        resLogoSymenixIcon = new Uri("pack://application:,,,/Images/Smart_Digital_Clinic_40x40.jpg", UriKind.RelativeOrAbsolute);
                        panelLogo.Background = Brushes.White;
                        this.loghi_sid_smd.Visibility = Visibility.Visible;
                    }
                    else if (TipoVersioneCloud == 2)
                    {
                        // METACLINIC
                        logoSmall2.Visibility = Visibility.Visible;
                        panelLogo.Background = Brushes.Transparent;
                        Instance.ApplicationName = "MètaClinic";
                    }

                    // Uses whichever URI the branch left, which is the default icon unless type 1
                    // replaced it.
                    Application.Current.MainWindow.Icon = BitmapFrame.Create(resLogoSymenixIcon);
                }

                // Runs after the cloud branding, so when both flags are set the DiaWatch logo,
                // default icon and application name win.
                if (Instance.DiaWatch)
                {
                    Image logoSmall = (Image)Application.Current.MainWindow.FindName("logoSmall");
                    Image logoSmall2 = (Image)Application.Current.MainWindow.FindName("logoSmall2");
                    DockPanel panelLogo = (DockPanel)Application.Current.MainWindow.FindName("panel_logo");
                    Uri resLogoSymenixIcon = new Uri("pack://application:,,,/Images/LogoSYMENIXIcon.ico", UriKind.RelativeOrAbsolute);

                    logoSmall.Visibility = Visibility.Hidden;
                    logoSmall2.Visibility = Visibility.Hidden;
                    panelLogo.Background = Brushes.Transparent;
                    this.loghi_sid_smd.Visibility = Visibility.Hidden;
                    // After the reset, only logoSmall2 is made visible again, on a transparent
                    // panel.
                    logoSmall2.Visibility = Visibility.Visible;
                    panelLogo.Background = Brushes.Transparent;
                    Application.Current.MainWindow.Icon = BitmapFrame.Create(resLogoSymenixIcon);

                    Instance.ApplicationName = "MètaClinic DiaWatch Edition";
                }
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        #region Close

        /// <summary>
        /// Chiude tutte le sessioni aperte dell'utente.
        /// </summary>
        /// <param name="result">Indica l'esito della sessione.</param>
        private void CloseAllWinEnterPassword(bool result)
        {
            // ToList takes a snapshot first, so the loop does not enumerate OpenWindows while its
            // windows are being closed. Each password prompt closes with the given result.
            Instance.WindowsContainer.OpenWindows.Where(x => x is WinEnterPassword).ToList().ForEach(x => ((WinEnterPassword)x).CloseWithResult(result));
        }

        #endregion

        #region Button Event

        /// <summary>
        /// Effettua l'autenticazione dell'utente.
        /// </summary>
        /// <param name="sender">L'oggetto che rappresenta il pulsante che effettua l'operazione.</param>
        /// <param name="e">I parametri dell'evento.</param>
        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validate(true) runs the page validators; the centre check is off in cloud mode
                // and the PIN check only applies when ShowPinCode is set.
                if (!Validate(true))
                {
                    return;
                }
                // 0 is the centre sent in cloud mode; after login it is replaced by the user's own
                // IdCentro.
                int? idCentro = 0;

                if (!Instance.VersioneCloud)
                {
                    // This relies on the centre validator having required a selection before this
                    // point.
                    idCentro = (cmbCentro.SelectedItem as Centro).IdCentro;
                }

                ServiceResultWithAction<UtenteLoginResult, PostLoginAction> res = null;

                try
                {
                    // The wait cursor covers the synchronous service call, and the finally block
                    // restores it even when Login throws.
                    Mouse.OverrideCursor = Cursors.Wait;
                    res = UtentiDataAccess.Login(this.txtUsername.Text, this.txtPassword.Password, idCentro.Value, this.txtPinCode.Password, false);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }

                // A KO status is turned into an exception so that the catch blocks below map its
                // message to a dialog.
                if (res.Status == Status.KO)
                {
                    throw new LoginException(res.StatusMessage);
                }

                // An OK status without a result ends the click quietly, and the user stays on the
                // page.
                if (res.Result == null)
                {
                    return;
                }

                var actions = res.Actions;

                // Only the first matching action is handled, in this order: expired password, with
                // a notice first, then a required password change, then an LDAP warning. A
                // cancelled change stops the login before any session state is set.
                if (actions.Contains(PostLoginAction.UPDATE_EXPIRED_PASSWORD))
                {
                    base.ShowNotify(Properties.Resources.HEADER_CAMBIO_PASSWORD, Properties.Resources.NOTIFY_TEXT_POLICY_PASSWORD_CAMBIATE_CAMBIARE_PASSWORD, NotifyMessage.IconTypes.INFO);
                    if (!ChangePassword(res.Result.Utente))
                    {
                        return;
                    }
                }
                else if (actions.Contains(PostLoginAction.UPDATE_PASSWORD))
                {
                    if (!ChangePassword(res.Result.Utente))
                    {
                        return;
                    }
                }
                else if (actions.Contains(PostLoginAction.WARNING_TO_SHOW_FROM_LDAP))
                {
                    // An LDAP warning shows its notice but does not stop the login. StatusMessage
                    // carries the '~' and '^' delimited text that CallLDAPNotify parses.
                    CallLDAPNotify(true, res.StatusMessage);
                }

                Instance.LoggedUser = res.Result.Utente;
                Instance.SessionSettings = new SessionSettings();

                // In cloud mode the centre used for module settings is the one on the user record,
                // and the centre description is blanked.
                if (Instance.VersioneCloud)
                {
                    idCentro = res.Result.Utente.IdCentro;
                    res.Result.Utente.DescrizioneCentro = string.Empty;
                }

                // A failure here is shown in a message box and the login goes on. When the service
                // returns null, the settings that Instance already held are kept.
                this.LoadImpostazioniModulo(idCentro.Value);

                int tipoVersione = Convert.ToInt32(ConfigurationManager.AppSettings["TipoVersione"]);

                if (Instance.LoggedUser != null)
                {
                    // The LANLETRA code is copied only when the user's centre is found in
                    // Instance.Centri.
                    var centro = Instance.Centri.FirstOrDefault(x => x.IdCentro == Instance.LoggedUser.IdCentro);

                    if (centro != null)
                    {
                        Instance.LoggedUser.CodiceLANLETRACentro = centro.CodiceLANLETRA;
                    }

                    // The 24-hour entry permission is read from module settings, so it reflects
                    // what LoadImpostazioniModulo just stored.
                    Instance.LoggedUser.Permesso24h = ImpostazioniModuloUtil.IsImpostazioneModuloEnabled((short)FunzioneModulo.AbilitazioneInserimentoRilevazioni24h);
                }

                // Kept for the silent login again when the session expires (OneClick PgAvviaRicerca).
                Instance.PasswordTmp = this.txtPassword.Password;
                // Must run while the text boxes still hold the typed credentials, because the SSO
                // data is built from them.
                SetDatiLoginPostAuthenticate(Instance.LoggedUser);

                // Navigates to the main menu with the login page passed as both source and back
                // target.
                base.GotoPage(Pages.PgMainMenu, Pages.PgLogin, Pages.PgLogin);
            }
            catch (ThrownException t)
            {
                // An inner message equal to a LoginExceptionCodeEnum name is shown as the resource
                // string "LOGIN_EXCEPTION_" plus that name. For example, an inner message "X" that
                // names a member looks up "LOGIN_EXCEPTION_X".
                if (t.InnerException != null && Enum.IsDefined(typeof(LoginExceptionCodeEnum), t.InnerException.Message))
                {

                    string msgErr = CommonControls.Properties.Resources.ResourceManager.GetString("LOGIN_EXCEPTION_" + t.InnerException.Message);

                    MessageBoxEx.Show(msgErr,
                                      Properties.Resources.HEADER_LOGIN,
                                      MessageBoxButton.OK,
                                      MessageBoxImage.Warning);
                }
                else if (t.InnerException != null && t.InnerException.Message != null && t.InnerException.Message.Trim().StartsWith("LDAP_ERRORE_"))
                {
                    // The prefix is removed and the rest is shown as a warning; Replace removes
                    // every occurrence of the prefix, not only the leading one.
                    MessageBoxEx.Show(t.InnerException.Message.Trim().Replace("LDAP_ERRORE_", ""),
                                      Properties.Resources.HEADER_LOGIN,
                                      MessageBoxButton.OK,
                                      MessageBoxImage.Warning);
                }
                else if (t.InnerException != null && t.InnerException.Message != null && t.InnerException.Message.Trim().StartsWith("LDAP_KOWITHACTION_"))
                {
                    // The prefix is removed and the rest is parsed into the LDAP notice window,
                    // marked as a failed login.
                    CallLDAPNotify(false, t.InnerException.Message.Trim().Replace("LDAP_KOWITHACTION_", ""));
                }
                else
                {
                    MessageBoxEx.ShowError(t);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        #endregion

        /// <summary>
        /// Reads GDMCentri.txt from the application folder line by line and compares each line with
        /// the hash of the code plus a fixed suffix, stopping at the first match. FileShare.None
        /// makes the open fail while another process holds the file. Any error is shown in a
        /// message box and gives false.
        /// </summary>
        private Boolean IsGDM(string CodiceLANLETRA)
        {
            Boolean trovato = false;

            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "\\GDMCentri.txt";

                using (FileStream sourceStream = new FileStream(path,
                 FileMode.Open, FileAccess.Read, FileShare.None,
                 65536, FileOptions.SequentialScan))
                using (StreamReader readerStream = new StreamReader(sourceStream))
                {
                    string line = "";

                    while ((line = readerStream.ReadLine()) != null && !trovato)
                    {
                        string codiceAMDMD5 = GenerateHash(CodiceLANLETRA + "GDM_SALT_PLACEHOLDER");
                        // The comparison is case-sensitive against GenerateHash's upper-case hex,
                        // so file lines must use upper-case digits.
                        if (line == codiceAMDMD5)
                        {
                            trovato = true;
                        }
                    }
                }

            }
            catch (ThrownException t)
            {
                MessageBoxEx.ShowError(t);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }

            return trovato;
        }
        /// <summary>
        /// Lower-cases and trims the text, encodes it as UTF-8, hashes it with SHA-1 and writes
        /// each byte as two upper-case hex digits. The 20 hash bytes give 40 characters; a byte of
        /// 0x0A becomes "0A". Null or blank input returns an empty string without hashing.
        /// </summary>
        private String GenerateHash(string testo)
        {
            HashAlgorithm hash = null;

            string result = "";

            try
            {
                if (!string.IsNullOrWhiteSpace(testo))
                {
                    hash = new SHA1CryptoServiceProvider();

                    var byteHash = hash.ComputeHash(new UTF8Encoding().GetBytes(testo.ToLower().Trim()));

                    for (int i = 0; i < byteHash.Length; i++)
                    {
                        result += byteHash[i].ToString("X2");
                    }
                }
            }
            finally
            {
                // Disposes the provider even when hashing throws.
                if (hash != null)
                {
                    hash.Dispose();
                    hash = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Cambia la password monouso con una nuova in base alle policy impostate dal sistema.
        /// </summary>
        private bool ChangePassword(UtenteLogin utenteLogin)
        {
            bool retVal = false;
            WinChangePassword winChangePassword = null;
            UtenteCambioPassword utenteCambioPassword = null;
            try
            {
                utenteCambioPassword = new UtenteCambioPassword();
                utenteCambioPassword.OldPassword = txtPassword.Password;
                utenteCambioPassword.IdLogin = utenteLogin.IdLogin;
                utenteCambioPassword.Salt = utenteLogin.Salt;

                winChangePassword = new WinChangePassword(utenteCambioPassword);
                winChangePassword.ShowDialog(true, null);

                retVal = winChangePassword.OutputParameter;
                if (retVal)
                {
                    base.ShowNotify(Properties.Resources.HEADER_CAMBIO_PASSWORD, Properties.Resources.NOTIFY_TEXT_PASSWORD_AGGIORNATA_CORRETTAMENTE, NotifyMessage.IconTypes.OK);
                }

                return retVal;
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException("Errore nel metodo ChangePassword", ex, utenteLogin);
            }
            finally
            {
                winChangePassword = null;
            }
        }

        /// <summary>
        /// Metodo di utilità per caricare le impostazioni legate al modulo.
        /// </summary>
        /// <param name="idCentro">Identificativo centro.</param>
        private void LoadImpostazioniModulo(int idCentro)
        {
            List<ImpostazioneModulo> impostazioniModulo = null;

            try
            {
                // Points the page's RestManager at the instance created in Loaded, since the base
                // constructor received the earlier one.
                RestManager = Instance.RestManager;

                impostazioniModulo = UtentiDataAccess.GetImpostazioniModulo(idCentro);

                // A null result leaves the previous Instance.ImpostazioniModulo in place instead
                // of clearing it.
                if (impostazioniModulo != null)
                {
                    Instance.ImpostazioniModulo = impostazioniModulo;
                }
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        /// <summary>
        /// Cambia la visibilità dei controlli in base al centro.
        /// </summary>
        /// <param name="sender">La combo dei centri.</param>
        /// <param name="e">I parametri dell'evento di selezione.</param>
        private void CmbCentro_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads the first newly selected centre from the event arguments.
            try
            {
                var centro = e.AddedItems[0] as Centro;

                int tipoVersione = Convert.ToInt32(ConfigurationManager.AppSettings["TipoVersione"]);

                Uri resLogoSymenixIcon = new Uri("pack://application:,,,/Images/LogoSYMENIXIcon.ico", UriKind.RelativeOrAbsolute);

                // Each centre change hides the loghi_sid_smd strip and restores the default window
                // icon.
                this.loghi_sid_smd.Visibility = Visibility.Hidden;
                Application.Current.MainWindow.Icon = BitmapFrame.Create(resLogoSymenixIcon);

                // The PIN field's visibility and validation follow the centre's flag, so
                // BtnLogin_Click requires a PIN only for such centres.
                this.ShowPinCode = centro.ShowPinCodeLogin;
                this.vldPinCode.IsValidationEnabled = this.ShowPinCode;
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }
        /// <summary>
        /// Imposta i dati di sessione per il single sign-on dopo l'autenticazione.
        /// </summary>
        private void SetDatiLoginPostAuthenticate(UtenteLogin utente)
        {
            // Single sign-on data is prepared only when the SSO module setting is enabled and its
            // ValoreStr matches the literal below, ignoring case and surrounding spaces.
            if (utente != null)
            {
                if (ImpostazioniModuloUtil.IsImpostazioneModuloEnabled(FunzioneModulo.SSOEnableCohesion))
                {
                    ImpostazioneModulo impostazSSOAbilitataCohesion = ImpostazioniModuloUtil.GetImpostazioneModulo(FunzioneModulo.SSOEnableCohesion);
                    if (impostazSSOAbilitataCohesion != null &&
                        !string.IsNullOrWhiteSpace(impostazSSOAbilitataCohesion.ValoreStr) &&
                        impostazSSOAbilitataCohesion.ValoreStr.Trim().ToUpper() == "COHESION")
                    {
                        CymeDor.UserDati userDatiPropLogin = null;
                        // The credentials are trimmed here, while the Login call received them
                        // untrimmed.
                        userDatiPropLogin = new CymeDor.UserDati(this.txtPinCode.Password.Trim(), this.txtPassword.Password.Trim(), this.txtUsername.Text.Trim(), utente.SAMLAssertion, utente.IdLogin);
                        try
                        {
                            // A failure is only shown in a plain message box; the session data is
                            // still stored below.
                            userDatiPropLogin.InitAssertionData();
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        CymeDor.UserDatiSession.userDati = userDatiPropLogin;
                        // Once handed to the session data, the LDAP password and SAML assertion
                        // are removed from the user object kept in Instance.LoggedUser.
                        utente.LdapPwd = null;
                        utente.SAMLAssertion = null;
                    }
                }
            }
        }
        /// <summary> 
        /// Visualizza finestra di notifica con esito LDAP.
        /// </summary>
        private void CallLDAPNotify(bool isLoginOK, string outputLDAP)
        {
            WinLDAPNotify winLDAPNotify = null;
            ParametriInputLDAPNotify parametriInput = null;
            string[] outputLDAPSplitByHeadFoot = null;
            string[] messageSplitByElement = null;
            try
            {
                parametriInput = new ParametriInputLDAPNotify();
                parametriInput.IsLoginLDAP = isLoginOK;

                if (!string.IsNullOrWhiteSpace(outputLDAP))
                {
                    // separo header e footer con la ~
                    outputLDAPSplitByHeadFoot = outputLDAP.Trim().Split('~');

                    if (outputLDAPSplitByHeadFoot != null)
                    {
                        for (int j = 0; j < outputLDAPSplitByHeadFoot.GetLength(0); j++)
                        {
                            messageSplitByElement = outputLDAPSplitByHeadFoot[j].Split('^');
                            // A value that itself contains '^' splits into more than two parts, so
                            // that segment is dropped.
                            if (messageSplitByElement != null && messageSplitByElement.GetLength(0) == 2)
                            {
                                if (messageSplitByElement[0] != null && messageSplitByElement[0].Trim() != String.Empty &&
                                    messageSplitByElement[1] != null && messageSplitByElement[1].Trim() != String.Empty)
                                {
                                    if (messageSplitByElement[0].Trim() == "MESSAGGIO")
                                    {
                                        parametriInput.Message = messageSplitByElement[1].Trim();
                                    }
                                    else if (messageSplitByElement[0].Trim() == "LINKLDAPINTRANET")
                                    {
                                        parametriInput.IsShowApriSito = true;
                                        parametriInput.HyperLink = messageSplitByElement[1].Trim();
                                    }
                                    else if (messageSplitByElement[0].Trim() == "CONTENTLINK")
                                    {
                                        parametriInput.ContentHyperLink = messageSplitByElement[1].Trim();
                                    }
                                }
                            }
                        }
                    }
                }
                // The window is shown even when nothing was parsed, with only IsLoginLDAP set.
                winLDAPNotify = new WinLDAPNotify(parametriInput);
                winLDAPNotify.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                winLDAPNotify.ShowDialog(true, null);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }

        }
        #endregion
    }
}
