/*
 * Implements a WPF dialog that edits one login-to-centre assignment taken from
 * ParametriInputLoginCentro. The dialog can insert the assignment, update it or toggle its enabled
 * state through UtentiDataAccess, and it records which of these happened in OutputParameter. The
 * constructor builds the permission-type list the combo binds to, filtered by centre. For a new
 * assignment the centre combo is validated and every centre change rebuilds that list. Save
 * validates and then branches on IsNew to Aggiungi or Modifica, which rethrow as ThrownException
 * so Salva_Click shows one error box. Cancel and Escape roll back in-memory edits with CancelEdit.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    /// <summary>
    /// Fixes the input and output parameter types of BaseStandardWindow so the XAML partial class
    /// below can derive from a non-generic type.
    /// </summary>
    public class WinLoginCentroBase : BaseStandardWindow<ParametriInputLoginCentro, ParametriOutputLoginCentro>
    {
        public WinLoginCentroBase()
        : base()
        {
        }
        
        public WinLoginCentroBase(ParametriInputLoginCentro InputParameter)
            : base(InputParameter)
        {
        }
    }
    
    /// <summary>
    /// Logica di interazione per WinLoginCentro.xaml
    /// </summary>
    public partial class WinLoginCentro : WinLoginCentroBase
    {
        #region Dependency Property

        /// <summary>
        /// Backs the permission types offered in the dialog. Init assigns a new collection once;
        /// afterwards it is only cleared and refilled in place, so bindings keep seeing the same
        /// instance.
        /// </summary>
        public static readonly DependencyProperty ListaLoginTipoPermessiProperty = DependencyProperty.Register("ListaLoginTipoPermessi", typeof(ObservableCollection<LoginTipo>), typeof(WinLoginCentro) );

        #endregion

        #region WinLoginCentroBase Property utilizzabili come Binding

        public ObservableCollection<LoginTipo> ListaLoginTipoPermessi
        {
            get { return (ObservableCollection<LoginTipo>)GetValue(ListaLoginTipoPermessiProperty); }
            set { SetValue(ListaLoginTipoPermessiProperty, value); }
        }

        #endregion
        
        #region Costruttori

        /// <summary>
        /// Runs only the base constructor; the controls, the permission list and the event handlers
        /// are set up by the overload taking InputParameter.
        /// </summary>
        public WinLoginCentro()
            : base()
        {
        }

        public WinLoginCentro(ParametriInputLoginCentro InputParameter)
            : base(InputParameter)
        {
            InitializeComponent();

            // Init reads InputParameter, so it runs after the base constructor has received it and
            // after InitializeComponent has created the controls.
            Init();

            // Gestione dell'escape
            base.OnEscCommand += new RoutedEventHandler(Annulla_Click);
            
            // Loaded and Unloaded each detach themselves when they run, so each fires its work
            // only once per window.
            this.Loaded += new RoutedEventHandler(WinLoginCentro_Loaded);
            this.Unloaded += new RoutedEventHandler(WinLoginCentro_Unloaded);
        }
        
        #endregion

        #region Metodi privati di utilità

        /// <summary>
        /// For an existing assignment, keeps each permission type that has no IdCentro or whose
        /// IdCentro equals the assignment's centre. For example, types with IdCentro null, 3 and 5
        /// on centre 3 keep the first two. For a new assignment the list stays empty until a centre
        /// is selected in cmbCentri.
        /// </summary>
        private void Init()
        {
            try
            {
                ListaLoginTipoPermessi = new ObservableCollection<LoginTipo>();
                
                if (!InputParameter.LoginCentroExt.IsNew)
                {
                    InputParameter.LoginTipiPermessi.ForEach(lt =>
                    {
                        if (!lt.IdCentro.HasValue || lt.IdCentro == InputParameter.LoginCentroExt.IdCentro)
                            ListaLoginTipoPermessi.Add(lt);
                    });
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

        #region Gestione eventi

        #region WinLoginCentro
        
        private void WinLoginCentro_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Skipping this in the designer keeps InputParameter, which is absent there, from
                // being read.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    this.Loaded -= new RoutedEventHandler(WinLoginCentro_Loaded);

                    // Gestione della validazione del controllo ComboBoxEx
                    cmbCentri.SetValue(ValidationBehaviour.IsToValidateProperty, InputParameter.LoginCentroExt.IsNew);
                    
                    // The rebuild handler is attached only for new assignments, so an existing
                    // assignment's list is never recomputed after Init.
                    if (InputParameter.LoginCentroExt.IsNew)
                    {
                        cmbCentri.SelectionChanged += new SelectionChangedEventHandler(cmbCentri_SelectionChanged);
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

        /// <summary>
        /// Rebuilds the permission list for the newly selected centre with the same rule as Init
        /// and keeps the previously chosen permission type if it is still offered. For example,
        /// with an old id of 2, a centre offering 1 and 2 restores 2, while a centre offering only
        /// 1 leaves IdPermessiUtente at short.MinValue.
        /// </summary>
        private void cmbCentri_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Centro centro = (Centro)cmbCentri.SelectedItem;
                
                // A null selection leaves both the list and IdPermessiUtente untouched.
                if (centro != null)
                {
                    ListaLoginTipoPermessi.Clear();

                    short idTipoLoginOld = InputParameter.LoginCentroExt.IdPermessiUtente;
                    // Resetting before refilling means an id the new centre does not offer is not
                    // carried over.
                    InputParameter.LoginCentroExt.IdPermessiUtente = short.MinValue;

                    InputParameter.LoginTipiPermessi.ForEach(lt =>
                    {
                        if (!lt.IdCentro.HasValue || lt.IdCentro == centro.IdCentro)
                            ListaLoginTipoPermessi.Add(lt);
                    });

                    LoginTipo loginTipo = ListaLoginTipoPermessi.FirstOrDefault(l => l.IdTipoLogin == idTipoLoginOld);
                    if (loginTipo != null)
                    {
                        InputParameter.LoginCentroExt.IdPermessiUtente = loginTipo.IdTipoLogin;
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

        /// <summary>
        /// Removes the button Click handlers and the combo handler. Removing a handler that was
        /// never added, as for cmbCentri on an existing assignment, has no effect.
        /// </summary>
        private void WinLoginCentro_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Unloaded -= new RoutedEventHandler(WinLoginCentro_Unloaded);
                btnSalva.Click -= new RoutedEventHandler(Salva_Click);
                btnAnnulla.Click -= new RoutedEventHandler(Annulla_Click);
                btnAbilitaDisabilita.Click -= new RoutedEventHandler(btnAbilitaDisabilita_Click);

                cmbCentri.SelectionChanged -= new SelectionChangedEventHandler(cmbCentri_SelectionChanged);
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

        #region Tastiera

        
        /// <summary>
        /// Shared by the cancel button and the base window's Escape command. CancelEdit reverts the
        /// entity's pending changes before the window closes.
        /// </summary>
        private void Annulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Annullare l'editing
                InputParameter.LoginCentroExt.CancelEdit();
                Close(true);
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
        /// Nothing is saved when Validate returns false. The window stays open whenever Aggiungi or
        /// Modifica returns 0, for instance when the user answers No to a confirmation or no record
        /// was affected.
        /// </summary>
        private void Salva_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ( !Validate() )
                    return;

                if (InputParameter.LoginCentroExt.IsNew)
                {
                    if (Aggiungi() > 0)
                    {
                        Close(true);
                    }
                }
                else
                {
                    if (Modifica() > 0)
                    {
                        Close(true);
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

        /// <summary>
        /// Inserts the assignment and returns the affected record count. On a positive count it
        /// clears IsNew, commits the edits with EndEdit, sets IsInsert and shows a success notice.
        /// Any exception that is not a ThrownException is wrapped in one, so Salva_Click handles
        /// every failure through the same path.
        /// </summary>
        private int Aggiungi()
        {
            int numRecord = 0;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                numRecord = UtentiDataAccess.InsertLoginCentro(InputParameter.LoginCentroExt);

                if (numRecord > 0)
                {
                    // With IsNew cleared, a later Salva_Click on the same entity goes through
                    // Modifica instead of inserting again.
                    InputParameter.LoginCentroExt.IsNew = false;
                    // Accettare le modifiche fatte
                    InputParameter.LoginCentroExt.EndEdit();

                    OutputParameter.IsInsert = true;

                    // Show toast notify
                    
                    ShowNotify(Properties.Resources.NOTIFY_TITLE_GESTIONE_PERMESSI, Properties.Resources.NOTIFY_TEXT_DATI_SALVATI_CON_SUCCESSO, NotifyMessage.IconTypes.Success);
                }
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException("Errore nella procedura di inserimento impostazioni login-centro", ex);
            }
            finally
            {
                // Clearing the cursor in finally also restores it when the insert throws.
                Mouse.OverrideCursor = null;
            }

            return numRecord;
        }

        /// <summary>
        /// Saves only when the entity reports IsChanged; otherwise it shows a "nothing to save"
        /// notice and returns 0, so the window stays open. A confirmation is asked when
        /// Amministratore changed, with the text chosen by its new value, or when IdPermessiUtente
        /// changed on a non-administrator. Answering No returns 0 without saving. Both change flags
        /// are passed to UpdateLoginCentro.
        /// </summary>
        private int Modifica()
        {
            int numRecord = 0;

            try
            {
                LoginCentroExt lce = InputParameter.LoginCentroExt;

                // Controllo su eventuali modifiche sul centro-utente
                if (lce.IsChanged)
                {
                    // These flags are computed before any prompt because they both choose the
                    // message and are sent with the update.
                    bool isModifiedAmministratore = false, isModifiedIdTipoLogin = false;
                    string messaggio = "";

                    isModifiedAmministratore = lce.IsPropertyChanged("Amministratore");
                    isModifiedIdTipoLogin = lce.IsPropertyChanged("IdPermessiUtente");

                    // Richiedo la conferma nel caso in cui l'utente di riferimento venga
                    // promosso oppure declassato di ruolo...
                    if (isModifiedAmministratore)
                    {
                        if (lce.Amministratore)
                        {
                            messaggio = String.Format(Properties.Resources.MESSAGE_TEXT_IMPOSTARE_PERMESSI_AMMINISTRATORE_UTENTE_SELEZIONATO_DOMANDA, Environment.NewLine);
                        }
                        else
                        {
                            messaggio = String.Format(Properties.Resources.MESSAGE_TEXT_IMPOSTARE_PERMESSI_DEL_GRUPPO_UTENTE_SELEZIONATO_DOMANDA, Environment.NewLine);
                        }
                    }
                    else if (isModifiedIdTipoLogin && !lce.Amministratore)
                    {
                        messaggio = String.Format(Properties.Resources.MESSAGE_TEXT_IMPOSTARE_PERMESSI_GRUPPO_DELL_UTENTE_UTENTE_SELEZIONATO_DOMANDA, Environment.NewLine);
                    }

                    // An empty message means no role change needing confirmation. For example,
                    // only IdPermessiUtente changed while Amministratore is true, so the update
                    // runs without asking.
                    if (!String.IsNullOrWhiteSpace(messaggio))
                    {
                        if (MessageBoxEx.Show(messaggio, "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                        {
                            return 0;
                        }
                    }

                    try
                    {
                        // The inner finally restores the cursor even when the update throws; the
                        // exception then reaches the outer catch blocks.
                        Mouse.OverrideCursor = Cursors.Wait;
                        numRecord = UtentiDataAccess.UpdateLoginCentro(InputParameter.LoginCentroExt, isModifiedAmministratore, isModifiedIdTipoLogin);

                        if (numRecord > 0)
                        {
                            // Accettare le modifiche fatte
                            InputParameter.LoginCentroExt.EndEdit();

                            OutputParameter.IsUpdate = true;

                            // Show toast notify

                            ShowNotify(Properties.Resources.NOTIFY_TITLE_GESTIONE_PERMESSI, Properties.Resources.NOTIFY_TEXT_DATI_SALVATI_CON_SUCCESSO, NotifyMessage.IconTypes.Success);
                        }
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }
                else
                {
                    ShowNotify(Properties.Resources.NOTIFY_TITLE_GESTIONE_UTENTE, Properties.Resources.NOTIFY_TEXT_NESSUN_CAMBIAMENTO_DA_REGISTRARE, NotifyMessage.IconTypes.Success);
                }
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException("Errore nella procedura di inserimento impostazioni login-centro", ex);
            }

            return numRecord;
        }

        /// <summary>
        /// Asks the store to set Disabilitato to the opposite of its current value, sending 0 when
        /// IdCentro is missing. The local flag is flipped, IsUpdate set and the window closed only
        /// when the call returns true; a false result leaves everything unchanged and the window
        /// open.
        /// </summary>
        private void btnAbilitaDisabilita_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (UtentiDataAccess.AbilitaDisabilitaLoginCentro(
                    InputParameter.LoginCentroExt.IdLogin,
                    InputParameter.LoginCentroExt.IdCentro.HasValue ? InputParameter.LoginCentroExt.IdCentro.Value : 0,
                    !InputParameter.LoginCentroExt.Disabilitato))
                {
                    // Abilita/Disabilita
                    InputParameter.LoginCentroExt.Disabilitato = !InputParameter.LoginCentroExt.Disabilitato;

                    OutputParameter.IsUpdate = true;

                    // Show toast notify
                    ShowNotify(Properties.Resources.NOTIFY_TITLE_ABILITA_DISABILITA_UTENTE, Properties.Resources.NOTIFY_TEXT_SALVATAGGIO_IMPOSTAZIONE_ESEGUITA_CON_SUCCESSO, NotifyMessage.IconTypes.Success);
                    
                    // Chiudo la finestra con DialogResult = true
                    Close(true);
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

        # endregion

        #endregion
    }
}
