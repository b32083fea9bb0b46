/*
 * Runs the migration steps a second time on top of the run Db.With has already made. It then
 * checks through the provider that each table and column the steps add is present. Finally it
 * writes to the new tables (update headers, the log and FarmaciNote2) to show that ids are
 * assigned and rows are stored.
 */
using System;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using Xunit;

namespace AggiornamentoFarmaci.Tests
{
    /// <summary>Behind the licence gate: the steps that bring the database to the update's shape.</summary>
    public class MigrazioneTests
    {
        [Fact]
        public void SelfMigration_CreatesItsTablesAndColumns_AndASecondRunFindsThem()
        {
            Db.With((man, db) =>
            {
                // Second run: the steps are expected to find their tables and columns already
                // there and complete without error.
                Db.Migrate(man);

                Assert.True(db.CheckTabellaFarmaciNote2());
                Assert.True(db.CheckTabellaAggFarmaci());
                Assert.True(db.CheckTabellaAggFarmaciBonifica());
                Assert.True(db.CheckTabellaFarmaciAggLog());
                Assert.True(db.CheckCampoIdLogin());
                foreach (string tabella in new[] { "Farmaci", "FarmaciDiabete" })
                {
                    Assert.True(db.CheckCampoDataInputAgg(tabella));
                    Assert.True(db.CheckCampoCodGE(tabella));
                }
                Assert.True(db.CheckCampiDosaggioFisso_MultiDosaggio("FarmaciDiabete"));
                Assert.True(db.CheckCampiDosaggioFisso_MultiDosaggio("AggFarmaciDiabeteDati"));
                Assert.True(db.CheckCampoExtraInfo("AggFarmaciDati"));
                Assert.True(db.CheckCampoExtraInfo("AggFarmaciDiabeteDati"));
                Assert.True(db.CheckBonificaFarmaci(1));
                Assert.True(db.CheckBonificaFarmaci(3));
                // Migrate runs the Bonifica check only for 1 and 3, so the check for 2 stays
                // false.
                Assert.False(db.CheckBonificaFarmaci(2));

                // The new tables take what the update writes: ids from their sequences and trigger.
                int first = db.InserisciAggFarmaci(Db.Agg(1));
                // Header ids are expected to grow from one insert to the next.
                Assert.True(db.InserisciAggFarmaci(Db.Agg(1)) > first);
                // Clears earlier log rows for login 9301 so the count below sees only the two rows
                // written here.
                db.PulisciLog(9301);
                db.ScriviLog(new FarmaciAggLog { Tipo = TipoLog.Info, Data = DateTime.Now, Testo = "a", IdLogin = 9301 });
                db.ScriviLog(new FarmaciAggLog { Tipo = TipoLog.Error, Data = DateTime.Now, Testo = "b", RawData = "{}", IdLogin = 9301 });
                // COUNT(DISTINCT Id) is 2 only if each log row received its own id.
                Assert.Equal(2, Db.Int("SELECT COUNT(DISTINCT Id) FROM FarmaciAggLog WHERE IdLogin = 9301"));
                // PulisciLog returns the number of rows it removed.
                Assert.Equal(2, db.PulisciLog(9301));
                // FarmaciNote2 is emptied first so that IdFN2 = 1 can be inserted again on every
                // run.
                db.PulisciFarmaciNote2();
                db.InserisciFarmaciNote2(new FarmaciNote2 { IdFN2 = 1, CodFarmaco = "Z00000000001", CodNote = "01", Descrizione = "NOTA", Annullato = 0 });
                Assert.Equal("NOTA", Db.Text("SELECT Descrizione FROM FarmaciNote2 WHERE IdFN2 = 1"));
            });
        }
    }
}
