/*
 * Window that edits one user login, loaded by the id passed to the constructor. On load it fetches
 * the login, keeps a cloned snapshot of it and its operator, opens edit sessions on both, and
 * adjusts the fields for the cloud version and the LDAP setting. Annulla rolls back both edit
 * sessions, clears the output and closes. Salva validates the form and checks for changes or a new
 * password. It then asks the current user to confirm in WinRichiediPassword and saves through
 * either an LDAP or a plain path. On success it diffs the snapshot against the edited objects to
 * refresh the logged user instance. Every handler shows errors through MessageBoxEx.ShowError,
 * wrapping any exception that is not a ThrownException.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public partial class WinModificaUtente : WinModificaUtenteBase
    {
        #region Proprietà di dipendenza

        /// <summary>
        /// Holds the login record the window edits; it starts null and is set to null again on
        /// unload.
        /// </summary>
        public static readonly DependencyProperty LoginProperty = DependencyProperty.Register("Login", typeof(LoginUtenteDB), typeof(WinModificaUtenteBase), new PropertyMetadata(null));

        public LoginUtenteDB Login
        {
            get { return (LoginUtenteDB)GetValue(LoginProperty); }
            set { SetValue(LoginProperty, value); }
        }

        /// <summary>
        /// Defaults to false and is set only on load, and only when the logged user is neither of
        /// the two logins named there, so for those two it stays false.
        /// </summary>
        public static readonly DependencyProperty IsLDAPProperty = DependencyProperty.Register("IsLDAP", typeof(bool), typeof(WinModificaUtenteBase), new PropertyMetadata(false));

        public bool IsLDAP
        {
            get { return (bool)GetValue(IsLDAPProperty); }
            set { SetValue(IsLDAPProperty, value); }
        }

        /// <summary>
        /// Snapshot taken on load before the edit sessions start; Salva compares it with Login to
        /// find what changed. It stays null when no login was found.
        /// </summary>
        private LoginUtenteDB LoginCopia;

        #endregion

        #region Costruttori

        /// <summary>
        /// InputParameter goes to the base and is later used on load as the id of the login to
        /// fetch. Escape is routed to the Annulla handler, so it rolls back edits just like the
        /// button.
        /// </summary>
        public WinModificaUtente(int InputParameter) : base(InputParameter)
        {
            try
            {
                InitializeComponent();
                this.OnEscCommand += new RoutedEventHandler(BtnAnnulla_Click);
                this.Loaded += WinModificaUtente_Loaded;
                this.Unloaded += WinModificaUtente_Unloaded;
            }
            catch (ThrownException Ex)
            {
                MessageBoxEx.ShowError(Ex);
            }
            catch (Exception Ex)
            {
                MessageBoxEx.ShowError(new ThrownException(Ex.Message, Ex));
            }
        }

        #endregion

        #region Eventi

        /// <summary>
        /// Detaches itself so it runs once, then clears the bound login.
        /// </summary>
        void WinModificaUtente_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Unloaded -= WinModificaUtente_Unloaded;
                Login = null;
            }
            catch (ThrownException Ex)
            {
                MessageBoxEx.ShowError(Ex);
            }
            catch (Exception Ex)
            {
                MessageBoxEx.ShowError(new ThrownException(Ex.Message, Ex));
            }
        }

        /// <summary>
        /// One-time handler, because it detaches itself. It loads the data and configures the
        /// fields before the user can edit.
        /// </summary>
        void WinModificaUtente_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitializeComponent();
                this.Loaded -= WinModificaUtente_Loaded;   
                
                Login = UtentiDataAccess.GetLogin(InputParameter);

                if (Login != null)
                {
                    // The operator is cloned on its own and assigned to the copy, so the
                    // snapshot's LoginOperator is that separate clone, which Salva then compares
                    // with the edited operator.
                    LoginCopia = Login.Clone<LoginUtenteDB>();
                    if (Login.LoginOperator != null)
                    {
                        LoginCopia.LoginOperator = Login.LoginOperator.Clone<Operator>();
                    }
                }

                // Points the confirmation-password validator at the password box, so the two
                // entries must match.
                confermaPasswordEqualToPassword.ObjectToCompare = txtPassword;

                // Edit sessions on both objects let Annulla restore them with CancelEdit and let
                // Salva detect changes through IsChanged. A missing login or operator has none.
                Login?.BeginEdit();
                Login?.LoginOperator?.BeginEdit();

                // The centre combo takes part in validation only when the logged user is not an
                // admin.
                cmbCentro.SetValue(ValidationBehaviour.IsToValidateProperty, !Instance.LoggedUser.IsAdmin);

                #region Se il validazione cloud allora non posso gestire operatori e centri
                // In the cloud version the centre and rapporto fields are hidden and the email
                // cannot be edited.
                if (Instance.VersioneCloud)
                {
                    this.hdrCentro.Visibility = System.Windows.Visibility.Collapsed;
                    this.cmbCentro.Visibility = System.Windows.Visibility.Collapsed;
                    this.hdrRapporto.Visibility = System.Windows.Visibility.Collapsed;
                    this.cmbRapporto.Visibility = System.Windows.Visibility.Collapsed;
                    this.txtEmail.IsEnabled = false;
                }
                #endregion

                // The login is trimmed and lower-cased first, so for example " Admin " counts as
                // "admin" and skips the LDAP setting lookup.
                if (Instance.LoggedUser.Login.Trim().ToLower() != "admin" && Instance.LoggedUser.Login.Trim().ToLower() != "_mdc4")
                {
                    IsLDAP = ImpostazioniModuloUtil.IsImpostazioneModuloEnabled(FunzioneModulo.MedicFxGestioneLdapPercorso);
                }
            }
            catch (ThrownException Ex)
            {
                MessageBoxEx.ShowError(Ex);
            }
            catch (Exception Ex)
            {
                MessageBoxEx.ShowError(new ThrownException(Ex.Message, Ex));
            }
        }

        /// <summary>
        /// Used both by the button and by Escape. It ends both edit sessions without keeping
        /// changes, returns a null output and closes.
        /// </summary>
        private void BtnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Login?.CancelEdit();
                Login?.LoginOperator?.CancelEdit();
                OutputParameter = null;
                Close(true);
            }
            catch (ThrownException Ex)
            {
                MessageBoxEx.ShowError(Ex);
            }
            catch (Exception Ex)
            {
                MessageBoxEx.ShowError(new ThrownException(Ex.Message, Ex));
            }
        }

        /// <summary>
        /// A failed validation, a declined confirmation, DatiNonSalvati or invalid credentials all
        /// return early and leave the window open. Success and the no-change case close it.
        /// </summary>
        private void BtnSalva_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                #region Validazione interna

                // A failed validation stops here; nothing is saved and the window stays open.
                if (!Validate(true))
                    return;

                #endregion Validazione interna

                #region Controllo se sono stati modificati i dati

                // Comparing with true turns a null login or operator into false, so a missing
                // object counts as unchanged.
                bool IsToSaveLogin = Login?.IsChanged == true;
                bool IsToSaveOperator = Login?.LoginOperator?.IsChanged == true;

                // A typed new password is enough to save even when no field changed.
                if (IsToSaveLogin || IsToSaveOperator || !string.IsNullOrWhiteSpace(txtPassword.Password))
                {
                    #region Richiesta password

                    // Password2 carries the trimmed new password to the save call; the finally
                    // block blanks it on every exit path.
                    Login.Password2 = txtPassword.Password.Trim();

                    WinRichiediPassword richiediPassword = new WinRichiediPassword(Login);
                    // If the user does not proceed, the method returns with the edits still
                    // pending and the window open.
                    Utenti.LocalEntry.ParametriOutputRichiediPassword parOutRichiediPassword = richiediPassword.ShowDialog(true, null);

                    if (!parOutRichiediPassword.IsProcedi)
                        return;

                    // The wait cursor is cleared in the finally block, including on early returns
                    // and errors.
                    Mouse.OverrideCursor = Cursors.Wait;

                    RisultatiEditLoginUtente result = RisultatiEditLoginUtente.Successo;

                    // LDAP path: the logged user's own login, the confirmation password, centre
                    // and PIN are checked first. Only if they are valid is the edited login saved;
                    // otherwise the result becomes CredenzialeNonValida.
                    if (parOutRichiediPassword.IsLDAP)
                    {
                        var credenzialiValide = UtentiDataAccess.VerifyLogin(Instance.LoggedUser.Login, parOutRichiediPassword.Password, Instance.LoggedUser.IdCentro.Value, parOutRichiediPassword.PinCode);
                        if (credenzialiValide)
                        {
                            result = UtentiDataAccess.EditLoginUtenteWithLDAP(Login);
                        }
                        else
                        {
                            result = RisultatiEditLoginUtente.CredenzialeNonValida;
                        }
                    }
                    else
                    {
                        // Plain path: the password typed in the confirmation dialog is encoded
                        // into Login.Password before the login is saved.
                        Login.Password = Cryptography.CodificaPasswordOld(parOutRichiediPassword.Password);
                        result = UtentiDataAccess.EditLoginUtente(Login);
                    }
  
                    // Any result other than DatiNonSalvati or CredenzialeNonValida goes on to
                    // refresh the logged user instance and close the window.
                    if (result == RisultatiEditLoginUtente.Successo)
                        ShowNotify(Properties.Resources.NOTIFY_TITLE_GESTIONE_UTENTE, Properties.Resources.NOTIFY_TEXT_DATI_SALVATI_CON_SUCCESSO, NotifyMessage.IconTypes.Success);
                    else if (result == RisultatiEditLoginUtente.DatiNonSalvati)
                    {
                        ShowNotify(Properties.Resources.NOTIFY_TITLE_GESTIONE_UTENTE, Properties.Resources.NOTIFY_TEXT_I_DATI_NON_SONO_STATI_SALVATI, NotifyMessage.IconTypes.Success);
                        return;
                    }
                    else if (result == RisultatiEditLoginUtente.CredenzialeNonValida)
                    {
                        // With no PIN entered the generic invalid-credentials text is shown; with
                        // a PIN the invalid-password text is shown.
                        if (string.IsNullOrWhiteSpace(parOutRichiediPassword.PinCode))
                        {
                            MessageBoxEx.Show(Properties.Resources.MESSAGE_TEXT_CREDENZIALI_NON_VALIDE, Properties.Resources.NOTIFY_TITLE_GESTIONE_UTENTE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            MessageBoxEx.Show(Properties.Resources.MESSAGE_TEXT_PASSWORD_IMMESSA_NON_VALIDA, Properties.Resources.NOTIFY_TITLE_GESTIONE_UTENTE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }

                        return;
                    }

                    // The logged user instance is refreshed from the differences between the
                    // snapshot and the edited login, then from the operator's differences when the
                    // edited login has an operator.
                    if (LoginCopia != null)
                    {
                        var modifiche = LoginCopia.GetModifiche(Login);
                        UtentiDataAccess.RefreshIstanzaUtente(modifiche, Instance.LoggedUser);

                        if (Login.LoginOperator != null)
                        {
                            modifiche = LoginCopia.LoginOperator.GetModifiche(Login.LoginOperator);
                            UtentiDataAccess.RefreshIstanzaUtente(modifiche, Instance.LoggedUser);
                        }
                    }

                    #endregion
                }
                else
                {
                    // With nothing changed and no new password, the user only gets a notice and
                    // the window still closes.
                    ShowNotify(Properties.Resources.NOTIFY_TITLE_UTENTI, CommonControls.StandardMessages.NoChangeAdvise, NotifyMessage.IconTypes.Success);
                }

                #endregion Controllo se sono stati modificati i dati

                Close(true);
            }
            catch (ThrownException Ex)
            {
                MessageBoxEx.ShowError(Ex);
            }
            catch (Exception Ex)
            {
                MessageBoxEx.ShowError(new ThrownException(Ex.Message, Ex));
            }
            finally
            {
                // Runs on every exit, so the new password is never left in Password2 after the
                // handler ends.
                if (Login != null)
                    Login.Password2 = "";
                Mouse.OverrideCursor = null;
            }
        }
        #endregion
    }
}
