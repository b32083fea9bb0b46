/*
 * Asks the logged-in user for their password and, when the centre requires it, a PIN, and hands
 * both back on the output object instead of checking them here. The caller reads IsProcedi to know
 * whether the user confirmed, and IsLDAP to know whether the Cohesion single sign-on setting
 * applies. The constructor fills the header texts, hides the PIN field by default, and then
 * applies the centre and single sign-on settings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Properties;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using BaseClasses = SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    /// <summary>
    /// Interaction logic for WinRichiediPassword.xaml
    /// </summary>
    public partial class WinRichiediPassword : WinRichiediPasswordBase
    {
        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowPinCodeProperty = DependencyProperty.Register(
              "ShowPinCode", typeof(bool), typeof(WinRichiediPassword),
              new PropertyMetadata(false));

        public bool ShowPinCode
        {
            get { return (bool)GetValue(ShowPinCodeProperty); }
            set { SetValue(ShowPinCodeProperty, value); }
        }


        public WinRichiediPassword(LoginUtenteDB InputParameter)
            : base(InputParameter)
        {
            this.InitializeComponent();
            // Esc goes through the same path as Cancel, so it also sets IsProcedi to false.
            this.OnEscCommand += new RoutedEventHandler(Annulla_Click);
            this.txtLogin.Text = String.Format(Properties.Resources.TXTLOGIN_UTENTE_LOGGATO_X, InputParameter.Login);
            this.txtCentro.Text = String.Format(Properties.Resources.TXTCENTRO_CENTRO_X, Instance.LoggedUser.DescrizioneCentro);
            this.ShowPinCode = false;
            
            // With its validator off, the hidden PIN field cannot block Save.
            this.vldPinCode.IsValidationEnabled = false;

            // This dereferences OutputParameter, so it must already be non-null here; otherwise
            // the resulting error is only shown in a message box.
            SetImpostazioniLDAP();
        }

        #region EventHandlers
        private void Annulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.OutputParameter.IsProcedi = false;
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
                // Invalid input leaves IsProcedi unchanged and the window open.
                if (!this.Validate(true)) return;

                // Unlike the change-password dialog, these values are copied untrimmed. The PIN is
                // copied even when its field is hidden, taking whatever the box holds.
                this.OutputParameter.Password = this.txtNewPassword.Password;

                    this.OutputParameter.PinCode = this.txtPinCode.Password;

                this.OutputParameter.IsProcedi = true;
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
        #endregion

        #region Methods
        private void SetImpostazioniLDAP()
        {
            try
            {
                // For these two logins neither the PIN setting nor IsLDAP is touched, so IsLDAP
                // keeps whatever value the output object already had.
                if (Instance.LoggedUser.Login != "admin" && Instance.LoggedUser.Login != "_mdc4")
                {
                    Centro centro = Instance.Centri.FirstOrDefault(l => l.IdCentro == Instance.LoggedUser.IdCentro );
                    if (centro != null)
                    {
                        // Sets visibility and validation together, so a PIN field that is shown is
                        // also required.
                        this.vldPinCode.IsValidationEnabled = this.ShowPinCode = centro.ShowPinCodeLogin;
                    }            

                    // IsLDAP follows the Cohesion single sign-on setting (as PgLogin reads it) and is set even when no centre
                    // matches the logged user.
                    this.OutputParameter.IsLDAP = ImpostazioniModuloUtil.IsImpostazioneModuloEnabled(FunzioneModulo.SSOEnableCohesion);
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
    }
}
