/*
 * Shows the patients found by the search in a grid and offers two actions on them. Tagging sends
 * the IDs of the selected rows to DataAccess.ApplicaTag with the logged user's login and centre,
 * then reports the result. Exporting reads the whole list, not just the selection, and computes
 * per-therapy counts and average age, HbA1c and BMI before passing them to
 * DataAccess.EsportaExcel. Both handlers turn any exception into an error dialog.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.OneClick.ServerManager.Componenti;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SymeNix.OneClick
{
    /// <summary>
    /// Results of the search (Instance.ListaAnagraficaOneClick, filled by PgAvviaRicerca when the search ends):
    /// tags the selected patients with the OneClick protocol and exports the list to Excel.
    /// </summary>
    public partial class PgListaPazienti : BasePage
    {
        public PgListaPazienti(ContentNavigator contentNavigator)
            : base(contentNavigator, Instance.RestManager)
        {
            this.InitializeComponent();
            // The grid and the export read the same list object, so the export covers exactly the
            // rows shown.
            dgPazienti.ItemsSource = Instance.ListaAnagraficaOneClick;
        }

        private void btnApplicaTag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // An empty selection still calls ApplicaTag with an empty list, and the message
                // then reports 0 patients.
                List<int> lista = dgPazienti.SelectedItems.Cast<AnagraficaOneClick>().Select(x => x.IdAna).ToList();
                EsitoOperazione esito = DataAccess.ApplicaTag(lista, Instance.LoggedUser.IdLogin, Instance.LoggedUser.IdCentro.Value);
                // Reset before showing a dialog so it is not shown under the wait cursor; the
                // finally block resets it again when an exception skips this line.
                Mouse.OverrideCursor = null;
                if (!esito.IsOK)
                {
                    MessageBoxEx.Show(esito.Errore, "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The count is the number of IDs sent; the page only checks IsOK and reads no
                    // per-patient result.
                    MessageBoxEx.Show("Tag OneClick applicato a " + lista.Count + " pazienti.", Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception _ex)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show(_ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void btnEsportaExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Copied to a list so the counts and averages all run over the same rows.
                List<AnagraficaOneClick> lista = Instance.ListaAnagraficaOneClick.Cast<AnagraficaOneClick>().ToList();
                // Therapy counts as "n (p%)", 1 BB, 2 BOT, 3 OT (the codes EsportaExcel names its file with).
                Func<int, string> terapia = t => string.Format("{0} ({1:F1}%)", lista.Count(x => x.TipoTerapia == t), lista.Count == 0 ? 0 : 100.0 * lista.Count(x => x.TipoTerapia == t) / lista.Count);
                // Age in years uses 365.25 days per year, so 18262.5 days gives 50.0; with no
                // birth dates, DefaultIfEmpty makes the average 0 instead of throwing.
                double avgEta = lista.Where(x => x.DDN.HasValue).Select(x => (DateTime.Today - x.DDN.Value).TotalDays / 365.25).DefaultIfEmpty(0).Average();
                double avgHbA1c = lista.Select(x => x.HbA1c).DefaultIfEmpty(0).Average();
                double avgBMI = lista.Select(x => x.BMI).DefaultIfEmpty(0).Average();
                // With 40 patients of whom 10 have code 1, terapia(1) is "10 (25.0%)"; an empty
                // list gives "0 (0.0%)".
                DataAccess.EsportaExcel(lista, terapia(1), terapia(2), terapia(3), avgEta, avgHbA1c, avgBMI, 0, false);
            }
            catch (Exception _ex)
            {
                MessageBox.Show(_ex.ToString(), Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
