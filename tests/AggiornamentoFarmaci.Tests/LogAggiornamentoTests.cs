/*
 * Writes a firm, a drug, three update headers and several update detail rows through the provider
 * inside Db.With, then reads them back through the plug-in calls of a separate ServerManager. The
 * ids of the second and third headers are kept outside the lambda because the later calls need
 * them. The log for the second header is expected to hold two rows, one drug row and one diabetes
 * row. Firm name, ATC code and price in those rows are joined in from the catalogue rows.
 */
using System.Collections.Generic;
using System.Linq;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using Xunit;

namespace AggiornamentoFarmaci.Tests
{
    /// <summary>View the update log (WinLogAggiornamenti) through the plug-in calls.</summary>
    public class LogAggiornamentoTests
    {
        [Fact]
        public void Log_ShowsTheLastUpdate_AndTheDrugsThatEnteredOrLeftTrade()
        {
            // Assigned inside the lambda and read after Db.With has closed its connection.
            int ultimo = 0, altro = 0;
            Db.With((man, db) =>
            {
                Db.ExecAll("DELETE FROM FarmaciDitte WHERE CodDitta = 'Z941'", "DELETE FROM Farmaci WHERE Codice = 'Z00000000042'");
                db.InserisciFarmaciDitte(new FarmaciDitte { IdDitta = db.GetMaxIdDitta() + 1, CodDitta = "Z941", Descrizione = "DITTA LOG" });
                // This catalogue drug supplies the ATC code, price and firm that the diabetes log
                // row is expected to show.
                db.InserisciFarmaci(new Farmaci { Codice = "Z00000000042", Descrizione = "INSULINA LOG", IdFarm = -990042, CodiceATC = "A10AB01",
                                                  Classe = "A", Prezzo = 20m, CodDittaProd = "Z941" });

                db.InserisciAggFarmaci(Db.Agg(9401));
                // Only the second header of centre 9401 gets detail rows; the first gets none.
                ultimo = db.InserisciAggFarmaci(Db.Agg(9401));
                altro = db.InserisciAggFarmaci(Db.Agg(9402));   // a later update of another centre

                // Three detail rows go under the same header: Z00000000041 with IsNew 1 and I,
                // Z00000000041 again with IsNew 0 and V, and Z00000000043 with IsNew 1 and V. Of
                // these, the log is expected to list only the first.
                var nuovo = new Farmaci { IdAggiornamento = ultimo, IsNew = 1, TipoMov = "I", Codice = "Z00000000041", Descrizione = "NUOVO",
                                          Prezzo = 1.5m, CodDittaProd = "Z941", CodiceATC = "C10AA01", Classe = "A", Commercio = "S", IdFarm = -990041, ExtraInfo = 1 };
                db.InserisciAggFarmaciDati(nuovo);
                db.InserisciAggFarmaciDati(new Farmaci { IdAggiornamento = ultimo, IsNew = 0, TipoMov = "V", Codice = "Z00000000041", IdFarm = -990041, ExtraInfo = 1 });
                db.InserisciAggFarmaciDati(new Farmaci { IdAggiornamento = ultimo, IsNew = 1, TipoMov = "V", Codice = "Z00000000043", IdFarm = -990043 });
                db.InserisciAggFarmaciDiabeteDati(new FarmaciDiabete { IdAggiornamento = ultimo, IsNew = 1, TipoMov = "V", IdFarm = 990042,
                                                                       Descr = "INSULINA LOG", CodFarmaco = "Z00000000042", ExtraInfo = 2 });
            });

            // A new manager with no connection opened by the test, called as a client would call
            // it.
            ServerManager client = Db.NewManager();
            Assert.True(Db.Call<bool>(client.CheckLogAggiornamento));

            // The query does not take the centre: the last update is the last of all centres.
            AggFarmaci agg = Db.Call<AggFarmaci>(client.GetLastAggiornamento, new { IdCentro = 9401 });
            Assert.Equal(altro, agg.IdAggiornamento);

            // Expected to return the diabetes detail row plus the single drug row.
            List<AggFarmaciLog> righe = Db.Call<List<AggFarmaciLog>>(client.GetFarmaciPerLogAggiornamento, new { IdAggiornamento = ultimo });
            Assert.Equal(2, righe.Count);
            AggFarmaciLog farmaco = righe.Single(r => !r.IsDiabete);
            // The drug row takes name, code, price and ExtraInfo from the detail row, and the firm
            // name from FarmaciDitte through CodDittaProd Z941.
            Assert.Equal(("NUOVO", "Z00000000041", "DITTA LOG", "C10AA01", 1.5, 1), (farmaco.Descrizione, farmaco.CodiceMinsan, farmaco.Azienda, farmaco.CodiceATC, farmaco.Prezzo, farmaco.ExtraInfo.Value));
            AggFarmaciLog insulina = righe.Single(r => r.IsDiabete);
            // Here ATC code, price and firm come from catalogue drug Z00000000042, reached through
            // CodFarmaco, because the diabetes detail row carries none of them.
            Assert.Equal(("INSULINA LOG", "A10AB01", 20.0, "DITTA LOG", 2), (insulina.Descrizione, insulina.CodiceATC, insulina.Prezzo, insulina.Azienda, insulina.ExtraInfo.Value));
        }
    }
}
