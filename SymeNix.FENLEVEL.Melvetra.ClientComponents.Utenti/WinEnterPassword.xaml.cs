/*
 * Shows a password prompt for the already logged-in user, either as a re-authentication dialog or,
 * when built as a lock screen, to unlock the workstation. It returns true through its bool output
 * only when login succeeds. The constructor fills the header texts from the input login and the
 * logged user's centre, then decides from the matching centre's settings whether a PIN field is
 * shown and validated. Save validates, calls UtentiDataAccess.Login with the typed password and
 * PIN, and on success stores single sign-on data before closing. Cancel or Esc logs the user out
 * and navigates back to the login page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CymeDor;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Properties;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using BaseClasses = SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinEnterPasswordBase : BaseClasses.BaseStandardWindow<UtenteLogin, bool>
    {

        public WinEnterPasswordBase(UtenteLogin InputParameter)
            :base(InputParameter)
        { }

    }

    /// <summary>
    /// Interaction logic for WinEnterPassword.xaml
    /// </summary>
    public partial class WinEnterPassword : WinEnterPasswordBase
    {
        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowPinCodeProperty = DependencyProperty.Register(
              "ShowPinCode", typeof(bool), typeof(WinEnterPassword),
              new PropertyMetadata(false));

        /// <summary>
        /// Wrapper over the dependency property; it starts false, and CheckViewPinCode may switch
        /// it on during construction.
        /// </summary>
        public bool ShowPinCode
        {
            get { return (bool)GetValue(ShowPinCodeProperty); }
            set { SetValue(ShowPinCodeProperty, value); }
        }

        /// <summary>
        /// indica che la finestra è in realtà una schermata che permette lo sblocco della workstation
        /// </summary>
        private bool IsLockScreen { get; set; }

        public WinEnterPassword(UtenteLogin InputParameter, bool isLockScreen = false)
            : base(InputParameter)
        {
            this.InitializeComponent();
            this.OnEscCommand += new RoutedEventHandler(Annulla_Click);

            this.IsLockScreen = isLockScreen;
            // In lock-screen mode only the header and message texts change here; the same flag is
            // later passed to the login call.
            if(this.IsLockScreen)
            {
                this.txtHeader.Text = Properties.Resources.TXTHEADER_SESSIONE_BLOCCATA;
                this.txtMessage.Text = Properties.Resources.TXTMESSAGE_SESSIONE_BLOCCATA_DALL_UTENTE_REINSERE_PASSWORD;
            }

            this.txtLogin.Text = String.Format(Properties.Resources.TXTLOGIN_UTENTE_LOGGATO_X, InputParameter.Login);
            // Reads the global logged user, so a user must already be logged in when this window
            // is created.
            this.txtCentro.Text = String.Format(Properties.Resources.TXTCENTRO_CENTRO_X, Instance.LoggedUser.DescrizioneCentro);


            this.OutputParameter = false;

            // The PIN field is hidden and its validator is off by default, so a user with no
            // matching centre is never asked for a PIN.
            this.ShowPinCode = false;
            this.vldPinCode.IsValidationEnabled = false;

            CheckViewPinCode();
        }

        private void CheckViewPinCode()
        {
            try
            {
                // These two logins skip the centre lookup and keep the PIN hidden.
                if (Instance.LoggedUser.Login != "admin" && Instance.LoggedUser.Login != "_mdc4")
                {
                    Centro centro = Instance.Centri.FirstOrDefault(l => l.IdCentro == Instance.LoggedUser.IdCentro);
                    if (centro != null)
                    {
                        // One assignment sets both visibility and validation, so a PIN field that
                        // is shown is also required.
                        this.vldPinCode.IsValidationEnabled = this.ShowPinCode = centro.ShowPinCodeLogin;
                    }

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


        #region EventHandlers
        private void Annulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancelling is more than closing: it marks the session as logged out and sends
                // the navigator to the login page before the window closes.
                Instance.LoggedUser.Logout = true;
                Instance.ContentNavigator.GotoPage(null, BaseClasses.Pages.ASSISTENZATECNICA, BaseClasses.Pages.LOGIN, BaseClasses.Pages.LOGIN);
                this.Close(true); //The method CloseWindow is not used by design for better clarity of the code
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

        private void Salva_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.Validate(true)) return;
                if (Login())
                {
                    this.OutputParameter = true;
                    this.Close(true); //The method CloseWindow is not used by design for better clarity of the code
                }
                else
                {
                    // When login fails and no PIN was entered, a LoginException with the
                    // invalid-credentials code is thrown and then reported by the catch blocks
                    // below. With a PIN entered, a plain warning box is shown instead. Either way
                    // the window stays open.
                    if (string.IsNullOrWhiteSpace(this.txtPinCode.Password))
                        throw new SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions.LoginException(LoginExceptionCodeEnum.CredenzialiNonValide.ToString());
                    else
                        MessageBoxEx.Show(Properties.Resources.MESSAGE_TEXT_CREDENZIALI_NON_VALIDE, Properties.Resources.NOTIFY_TITLE_GESTIONE_UTENTE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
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
        #endregion


        #region Methods
        /// <summary>
        /// Returns true only when the data layer answers Status.Ok. Every exception is swallowed
        /// and returned as false, so a server or connection error reaches the user as invalid
        /// credentials.
        /// </summary>
        private bool Login()
        {
            try
            {

                Mouse.OverrideCursor = Cursors.Wait;
                var loginResult = UtentiDataAccess.Login(this.InputParameter.Login, this.txtNewPassword.Password,
                                                          Instance.LoggedUser.IdCentro.Value, this.txtPinCode.Password, IsLockScreen);
                if (loginResult.Status == CommonComponents.Core.BaseClasses.Status.Ok)
                {
                    this.SetDatiLoginPostAuthenticate(loginResult.Result.Utente);
                    return true;
                }
                else
                    return false;
            }
            catch (ThrownException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Resets the wait cursor on every exit path, including the swallowed exceptions.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Public way for other code to close the dialog with a chosen result without going through
        /// the login.
        /// </summary>
        public void CloseWithResult(bool result)
        {
            try
            {
                this.OutputParameter = result;
                this.Close(true); //The method CloseWindow is not used by design for better clarity of the code
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException("Errore durante la chiusura della finestra", ex);
            }
        }


        /// <summary>
        /// per poter valorizzare l'impostazione LDAP necessita la password che è disponibile solo qui
        /// </summary>
        /// <param name="utente"></param>
        private void SetDatiLoginPostAuthenticate(UtenteLogin utente)
        {
            UserDati userDati = null;

            // Runs only with a non-null user and the Cohesion single sign-on module enabled, and
            // only when the module's string value is COHESION after trimming and upper-casing; for
            // example " cohesion " matches.
            if (utente != null && ImpostazioniModuloUtil.IsImpostazioneModuloEnabled(FunzioneModulo.SSOEnableCohesion))
            {
                ImpostazioneModulo impostazione = ImpostazioniModuloUtil.GetImpostazioneModulo(FunzioneModulo.SSOEnableCohesion);
                if (impostazione != null && !string.IsNullOrWhiteSpace(impostazione.ValoreStr))
                {
                    if (impostazione.ValoreStr.Trim().ToUpper() == "COHESION")
                    {
                        userDati = new UserDati(this.txtPinCode.Password.Trim(),
                            this.txtNewPassword.Password.Trim(),
                            this.InputParameter.Login.Trim(), utente.SAMLAssertion, utente.IdLogin);
                        // A failure while reading the assertion is shown, but the session data is
                        // still stored.
                        try { userDati.InitAssertionData(); }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        UserDatiSession.userDati = userDati;
                        // Once the PIN, password, login and assertion are held in UserDatiSession,
                        // these fields are cleared from the returned user object.
                        utente.LdapPwd = null;
                        utente.SAMLAssertion = null;
                    }
                }
            }
        }
        #endregion
    }
}
