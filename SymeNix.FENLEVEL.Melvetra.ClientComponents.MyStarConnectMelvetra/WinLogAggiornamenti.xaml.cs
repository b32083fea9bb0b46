/*
 * Shows a centre's most recent drug update and the drugs it changed. The constructor checks that
 * the update log exists, finds the last update for the given centre or, failing that, the logged
 * user's centre, then writes a summary line and fills the grid. The close button sets
 * OutputParameter and closes.
 */
using System.Windows;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// The drug-update log opened by PgAggiornamentoFarmaci: the centre's last update and the drugs
    /// it changed (CheckLogAggiornamento, GetLastAggiornamento, GetFarmaciPerLogAggiornamento).
    /// </summary>
    public partial class WinLogAggiornamenti : WinLogAggiornamentiBase
    {
        public WinLogAggiornamenti(Centro centro) : base(centro)
        {
            // Must run first, because the steps below write to txbUltimoAggiornamento and
            // dgFarmaci, which it creates.
            InitializeComponent();

            // Without the log table the window shows only a notice and the grid stays empty.
            if (!AggiornamentoFarmaciDataAccess.CheckLogAggiornamento())
            {
                txbUltimoAggiornamento.Text = "Il log degli aggiornamenti non è disponibile su questo database.";
                return;
            }

            // The page passes the logged user's centre (null when the list lacks it).
            int idCentro = centro != null ? centro.IdCentro.Value : Instance.LoggedUser.IdCentro.Value;
            AggFarmaci ultimo = AggiornamentoFarmaciDataAccess.GetLastAggiornamento(idCentro);
            if (ultimo == null)
            {
                txbUltimoAggiornamento.Text = "Nessun aggiornamento eseguito.";
                return;
            }

            // Uses the current culture: {0:g} gives short date and time, {1:d} the date only.
            txbUltimoAggiornamento.Text = string.Format("Ultimo aggiornamento: {0:g} - uscita: {1:d}", ultimo.DataInput, ultimo.DataUscitaAggiornamento);
            dgFarmaci.ItemsSource = AggiornamentoFarmaciDataAccess.GetFarmaciPerLogAggiornamento(ultimo.IdAggiornamento);
        }

        private void btnChiudi_Click(object sender, RoutedEventArgs e)
        {
            // OutputParameter is set to true before closing.
            OutputParameter = true;
            Close(true);
        }
    }
}
