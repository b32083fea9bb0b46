/*
 * Shows an LDAP notice window that returns a bool. WinLDAPNotifyBase fixes the generic standard
 * window to take ParametriInputLDAPNotify as input and give bool as output. WinLDAPNotify sends
 * Esc to the same handler as the close button, and that handler copies the input's IsLoginLDAP
 * flag into the output and then closes. A second button passes the input's HyperLink to
 * Process.Start, or warns when the link is blank. The load and unload handlers detach their own
 * subscriptions, and the unload handler also detaches the button handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.LocalEntry;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinLDAPNotifyBase : CommonControls.BaseClasses.BaseStandardWindow<ParametriInputLDAPNotify, bool>
    {
        public WinLDAPNotifyBase()
        { }

        public WinLDAPNotifyBase(ParametriInputLDAPNotify InputParameter) : base(InputParameter)
        { }
    }

    public partial class WinLDAPNotify
    {
        /// <summary>
        /// Passes a null input to the main constructor.
        /// </summary>
        public WinLDAPNotify() : this(null)
        { }

        public WinLDAPNotify(ParametriInputLDAPNotify InputParameter) : base(InputParameter)
        {
            InitializeComponent();

            // Esc goes to the close handler, so pressing it sets OutputParameter exactly as
            // clicking the close button does.
            OnEscCommand += btnChiudi_Click;

            Loaded += WinLDAPNotify_Loaded;
            Unloaded += WinLDAPNotify_Unloaded;
        }

        #region Metodi Window
        private void WinLDAPNotify_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Outside the designer this handler unsubscribes itself, so it runs only on the
                // first load. In design mode it stays attached.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    Loaded -= WinLDAPNotify_Loaded;
                }
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }

        private void WinLDAPNotify_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Removes this handler and both button Click handlers when the window unloads.
                Unloaded -= WinLDAPNotify_Unloaded;
                
                btnChiudi.Click -= btnChiudi_Click;
                btnApriSito.Click -= btnApriSito_Click;
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }
        #endregion

        #region Metodi Controlli Pulsanti
        private void btnChiudi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The output repeats the input flag; nothing chosen in the window affects it.
                OutputParameter = InputParameter.IsLoginLDAP;
                Close(true);
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }

        private void btnApriSito_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null, empty or whitespace-only link shows a hand-icon message box with the
                // resource text. Otherwise the link is trimmed and passed to Process.Start. If
                // that call fails, the generic catch wraps the error in a ThrownException and
                // shows it.
                if (!string.IsNullOrWhiteSpace(InputParameter.HyperLink))
                { Process.Start(InputParameter.HyperLink.Trim()); }
                else
                { System.Windows.MessageBox.Show(Properties.Resources.ERRORE_LDAP_HYPERLINK_MISSED, "", MessageBoxButton.OK, MessageBoxImage.Hand); }
            }
            catch (ThrownException tEx)
            { MessageBoxEx.ShowError(tEx); }
            catch (Exception ex)
            { MessageBoxEx.ShowError(new ThrownException(ex.Message, ex)); }
        }
        #endregion
    }
}
