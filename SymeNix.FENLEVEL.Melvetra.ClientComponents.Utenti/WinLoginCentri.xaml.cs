/*
 * Lets the user give an existing login permissions on more centres. The constructor keeps the
 * input's allowed login types. Init then loads every centre and the centres already linked to the
 * login. It fills the bound ImpostazionePermessiCentri collection with one entry for each unlinked
 * centre, leaving out the login's own centre. On save, every entry with a chosen permission is
 * inserted through UtentiDataAccess and added to the output list as a ParametriOutputLoginCentri,
 * and then the window closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using System.Windows;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinLoginCentriBase : CommonControls.BaseClasses.BaseStandardWindow<ParametriInputLoginCentro, List<ParametriOutputLoginCentri>>
    {
        public WinLoginCentriBase()
        { }

        public WinLoginCentriBase(ParametriInputLoginCentro InputParameter) : base(InputParameter)
        { }
    }

    public partial class WinLoginCentri
    {
        /// <summary>
        /// Dependency property behind the collection the view binds to. Its default is null; the
        /// constructor gives each window instance its own empty collection.
        /// </summary>
        public static readonly DependencyProperty ImpostazionePermessiCentriProperty =
            DependencyProperty.Register("ImpostazionePermessiCentri",
            typeof(ObservableCollection<ImpostazionePermessiCentri>),
            typeof(WinLoginCentri),
            new PropertyMetadata(null));

        /// <summary>
        /// The login types offered for each centre. After the constructor it is the same list
        /// object as InputParameter.LoginTipiPermessi, so the filtering in Init also changes the
        /// caller's list.
        /// </summary>
        List<LoginTipo> loginTipi;

        public ObservableCollection<ImpostazionePermessiCentri> ImpostazionePermessiCentri
        {
            get { return (ObservableCollection<ImpostazionePermessiCentri>)GetValue(ImpostazionePermessiCentriProperty); }
            set { SetValue(ImpostazionePermessiCentriProperty, value); }
        }

        public WinLoginCentri(ParametriInputLoginCentro InputParameter) : base(InputParameter)
        {
            InitializeComponent();

            ImpostazionePermessiCentri = new ObservableCollection<ImpostazionePermessiCentri>();
            loginTipi = new List<LoginTipo>();
            // This assignment throws away the empty list created just above and shares the input's
            // list instead.
            loginTipi = InputParameter.LoginTipiPermessi;

            // Init has to run after loginTipi is set, because it filters that list and copies it
            // into each centre entry.
            Init();

            OnEscCommand += BtnAnnulla_Click;
        }


        #region Metodi Window

        private void Init()
        {
            try
            {
                var Centri = UtentiDataAccess.GetCentri();
                int idLoginSelezionato = InputParameter.LoginCentroExt.IdLogin;
                var CentriConPermesso = UtentiDataAccess.GetLoginCentri(idLoginSelezionato);
                foreach (var c in Centri)
                {
                    ImpostazionePermessiCentri imp = new ImpostazionePermessiCentri();
                    imp.Permessi = new ObservableCollection<LoginTipo>();

                    // Example: centres 1, 2 and 3, the login already linked to centre 2, and the
                    // login's own centre is 3. Only centre 1 gets an entry: 2 is skipped here and
                    // 3 by the own-centre check below.
                    if (!CentriConPermesso.Any(x => x.IdCentro == c.IdCentro))
                    {
                        imp.Descrizione = c.Descrizione;
                        imp.IdCentro = c.IdCentro;
                        // Removes the listed IdTipoLogin values. On later centres the call finds
                        // nothing left to remove.
                        loginTipi.RemoveAll(l => l.IdTipoLogin == -1
                            || l.IdTipoLogin == -100
                            || l.IdTipoLogin == -101
                            || l.IdTipoLogin == -5
                            || l.IdTipoLogin == -4);
                        // Each entry gets its own copy of the filtered list, so changing one
                        // entry's Permessi does not affect another.
                        imp.Permessi = new ObservableCollection<LoginTipo>(loginTipi);
                        if (c.IdCentro != InputParameter.LoginCentroExt.IdCentro)
                            ImpostazionePermessiCentri.Add(imp);
                    }
                }
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }

        #endregion

        #region Metodi Controlli Utenti

        private void BtnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close(true);
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }

        private void BtnSalva_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is also true when the collection is empty. In that case the window shows
                // the not-saved notice and stays open.
                if (ImpostazionePermessiCentri.All(x => x.Permesso == null))
                {
                    ShowNotify(Properties.Resources.TABITEM_ABILITAZIONI_ALTRI_CENTRI, Properties.Resources.NOTIFY_TEXT_DATI_NONSALVATI, CommonControls.NotifyControl.NotifyMessage.IconTypes.Done);
                    return;
                }
                // Each selected centre is inserted on its own. If one insert throws, the catch
                // shows the error, the earlier inserts stay saved and the window stays open.
                foreach (var c in ImpostazionePermessiCentri.Where(x => x.Permesso != null))
                {
                    ParametriOutputLoginCentri cc = new ParametriOutputLoginCentri();
                    LoginCentroExt l = new LoginCentroExt();
                    if (c.Permesso != null)
                    {
                        cc.Amministratore = l.Amministratore = c.Amministratore;
                        cc.AmmDisCreaUtenti = l.AmmDisCreaUtenti = c.AmmDisCreaUtenti;
                        cc.Disabilitato = l.Disabilitato = c.Disabilitato;
                        cc.IdPermessiUtente = l.IdPermessiUtente = c.Permesso.IdTipoLogin;
                        cc.IdLogin = l.IdLogin = InputParameter.LoginCentroExt.IdLogin;
                        // Without a centre id, IdCentro is not set on either object here.
                        if (c.IdCentro.HasValue)
                        {
                            cc.IdCentro = c.IdCentro.Value;
                            l.IdCentro = new int?(c.IdCentro.Value);
                        }
                        cc.DescrCentro = l.DescrCentro = c.Descrizione;
                        cc.DescrLoginTipoPermesso = l.DescrLoginTipoPermesso = c.Permesso.Descrizione;
                        UtentiDataAccess.InsertLoginCentro(l);

                        // Each inserted row is mirrored in the output list, in the same order as
                        // the collection.
                        OutputParameter.Add(cc);
                    }
                }
                ShowNotify(Properties.Resources.TABITEM_ABILITAZIONI_ALTRI_CENTRI, Properties.Resources.NOTIFY_TEXT_DATI_SALVATI_CON_SUCCESSO, CommonControls.NotifyControl.NotifyMessage.IconTypes.Done);
                Close(true);
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }
        #endregion

    }
}
