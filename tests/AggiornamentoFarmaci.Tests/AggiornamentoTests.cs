/*
 * Runs a ServerManager through a drug update. Each test starts from a stopped state, then polls
 * GetStatoAggiornamento until the status leaves Running or 30 seconds pass. One test checks the
 * error the run ends in, and that a second start is ignored until StopAggiornamento is called.
 * Another checks that a stop resets the status and percentage once, and that a second stop reports
 * nothing stopped. The last test calls the CheckIsInWhiteList step with argument 1 while the
 * provider's connection is open, and expects false.
 */
using System.Diagnostics;
using System.Threading;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using Xunit;

namespace AggiornamentoFarmaci.Tests
{
    /// <summary>Start an update, follow its status, stop it.</summary>
    public class AggiornamentoTests
    {
        /// <summary>
        /// Polls every 100 ms for as long as the status is Running, and gives up after 30000 ms so
        /// that a hung update fails the asserts instead of blocking the run. It returns the last
        /// status it read, which can still be Running after a timeout.
        /// </summary>
        private static StatoAggiornamento WaitWhileRunning(ServerManager man)
        {
            var clock = Stopwatch.StartNew();
            StatoAggiornamento stato;
            while ((stato = Db.Call<StatoAggiornamento>(man.GetStatoAggiornamento)).StatusProgresso == StatusProgresso.Running
                   && clock.ElapsedMilliseconds < 30000)
                Thread.Sleep(100);
            return stato;
        }

        [Fact]
        public void Start_EndsAtTheLicenceGate_AndANewStartWaitsForTheStop()
        {
            Db.DrugFile();
            ServerManager man = Db.NewManager();
            // Stopping first gives the start below a reset status, since a start made while the
            // status is in error is ignored.
            man.StopAggiornamento("NULLA");

            Assert.True(Db.Call<EsitoOperazione>(man.StartAggiornamento, new { IdLogin = 1, IdCentro = 1 }).IsOK);
            StatoAggiornamento stato = WaitWhileRunning(man);

            // The drug file opens and is read; the installation is in no whitelist and has no unlock.
            Assert.Equal(StatusProgresso.Error, stato.StatusProgresso);
            Assert.StartsWith("Impossibile procedere con l'aggiornamento dei farmaci.", stato.Errore);

            // While in error a start is ignored: the client first calls StopAggiornamento.
            Assert.True(Db.Call<EsitoOperazione>(man.StartAggiornamento, new { IdLogin = 1, IdCentro = 1 }).IsOK);
            Assert.Equal(StatusProgresso.Errore, Db.Call<StatoAggiornamento>(man.GetStatoAggiornamento).StatusProgresso);
            man.StopAggiornamento("NULLA");
        }

        [Fact]
        public void Stop_ResetsTheStatusOnce()
        {
            ServerManager man = Db.NewManager();
            man.StopAggiornamento("NULLA");
            Db.Call<EsitoOperazione>(man.StartAggiornamento, new { IdLogin = 1, IdCentro = 1 });
            // The outcome of the run is not checked here. The run only has to leave Running so
            // that the stop below has a status to reset.
            WaitWhileRunning(man);

            EsitoOperazione stop = Db.Call<EsitoOperazione>(man.StopAggiornamento);
            Assert.True(stop.IsOK);
            Assert.True(stop.IsStopEseguito);
            StatoAggiornamento stato = Db.Call<StatoAggiornamento>(man.GetStatoAggiornamento);
            Assert.Equal(StatusProgresso.Ready, stato.StatusProgresso);
            Assert.Equal(0, stato.StatusPercentage);

            // Nothing left to stop.
            stop = Db.Call<EsitoOperazione>(man.StopAggiornamento);
            Assert.True(stop.IsOK);
            Assert.False(stop.IsStopEseguito);
        }

        [Fact]
        public void LicenceGate_RefusesAnInstallationWithoutId()
        {
            ServerManager man = Db.NewManager();
            IServerManagerDb db = Db.Provider(man);
            // The step runs with the provider's connection opened by hand. The finally block
            // closes that connection even when the assert fails.
            db.OpenConnection();
            try
            {
                Assert.False((bool)Db.Step(man, "CheckIsInWhiteList", 1));
            }
            finally { db.CloseConnection(); }
        }
    }
}
