/*
 * Shows a change-password dialog for the user given as input and reports through its bool output
 * whether the change was saved. The constructor wires the validators to the input's old password
 * and to the new-password box. Save validates the form, builds a fresh UtenteCambioPassword from
 * the three password boxes plus the input's login id and salt, and hands it to
 * UtentiDataAccess.ChangePassword. Cancel or Esc closes with the output left false, and any
 * exception is shown in an error box instead of escaping the click handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Properties;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using BaseClasses = SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;


namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinChangePasswordBase : BaseClasses.BaseStandardWindow<UtenteCambioPassword, bool>
    {

        public WinChangePasswordBase(UtenteCambioPassword InputParameter)
            : base(InputParameter)
        { }
       
    }

    /// <summary>
    /// Interaction logic for WinChangePassword.xaml
    /// </summary>
    public partial class WinChangePassword : WinChangePasswordBase
    {
        public WinChangePassword(UtenteCambioPassword InputParameter)
            : base(InputParameter)
        {
            this.InitializeComponent();
            // Starts false, so any close other than a successful save reports that the password
            // was not changed.
            this.OutputParameter = false;
            this.OnEscCommand += new RoutedEventHandler(Annulla_Click);
            // Both old-password validators compare against the password carried by the input, so
            // that value must be set before the window is built.
            this.oldPasswordDontMatch.StringToCompare = this.InputParameter.OldPassword;
            this.oldPasswordEqualtToNewPassword.StringToCompare = this.InputParameter.OldPassword;
            // The retype validator compares against the new-password box itself, so it checks
            // whatever is typed there when validation runs.
            this.newPasswordEqualToRetype.ObjectToCompare = this.txtNewPassword;
        }

        #region EventHandlers
        private void Annulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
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
                // When the change returns false the window stays open, so the user can correct the
                // fields and retry.
                if (ChangePassword())
                {
                    this.OutputParameter = true;
                    this.Close(true); //The method CloseWindow is not used by design for better clarity of the code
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
        private bool ChangePassword()
        {
            UtenteCambioPassword utenteCambioPassword = null;

            try
            {
                // Failed validation returns false without calling the data layer.
                if (!this.Validate(true)) return false;
                
                utenteCambioPassword = new UtenteCambioPassword();
                utenteCambioPassword.IdLogin = this.InputParameter.IdLogin;
                // Each password is trimmed, so spaces typed at either end are not part of the
                // values sent.
                utenteCambioPassword.NuovaPassword = this.txtNewPassword.Password.Trim();
                utenteCambioPassword.OldPassword = this.txtOldPassword.Password.Trim();
                utenteCambioPassword.ConfermaPassword = this.txtRetypePassword.Password.Trim();
                utenteCambioPassword.Salt = this.InputParameter.Salt;

                return UtentiDataAccess.ChangePassword(utenteCambioPassword);
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped with a fixed message, so the click handler shows
                // every failure as a ThrownException.
                throw new ThrownException("Errore durante il cambio password", ex);
            }
        }
        #endregion

    }
}
