/*
 * Exercises the catalogue tables through the manager's database provider, each test inside
 * Db.With, which opens the provider's connection, runs the migration steps, runs the test body and
 * then closes the connection. Each test first deletes the rows it will write, which use codes
 * beginning with Z and ids such as -990011 or 990021. It then inserts, updates and cancels rows
 * through the provider and reads them back with plain SQL. One test builds a new drug file with
 * sqlite3, opens it as the manager's drug source and calls the private AggiornaFarmaciDitte and
 * AggiornaFarmaci steps by reflection, then checks the target tables. The assertions fix the row
 * counts each provider call returns, including 1 for a repeated insert and 0 for a row that is
 * already cancelled.
 */
using System;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using Xunit;

namespace AggiornamentoFarmaci.Tests
{
    /// <summary>Behind the licence gate: the table steps read the drug file, and the provider's writes to each catalogue table do what their SQL says.</summary>
    public class CatalogoTests
    {
        /// <summary>
        /// Two distinct dates: D1 is written on insert and D2 on update, so reading back D2 shows
        /// that the update wrote DataAgg.
        /// </summary>
        private static readonly DateTime D1 = new DateTime(2024, 1, 10), D2 = new DateTime(2024, 2, 20);

        /// <summary>
        /// Reads one value by SQL and converts it to DateTime, so date columns can be compared
        /// directly with D1 and D2.
        /// </summary>
        private static DateTime Date(string sql) => Convert.ToDateTime(Db.Scalar(sql));

        [Fact]
        public void CodeTables_InsertUpdateCancel()
        {
            // Inside Db.With the connection is open and the migration steps have run, so the
            // tables and columns the provider writes to exist.
            Db.With((man, db) =>
            {
                // Each run starts with no rows under these codes; the Ditte, Note and PA rows
                // written below stay in their tables until the next run deletes them here.
                Db.ExecAll("DELETE FROM FarmaciATC WHERE CodiceATC = 'Z99ZZ01'", "DELETE FROM FarmaciDitte WHERE CodDitta = 'Z991'",
                        "DELETE FROM FarmaciNote WHERE CodNota = 'Z9'", "DELETE FROM FarmaciPA WHERE CodPA = 'Z99001'");

                var atc = new FarmaciATC { CodiceATC = "Z99ZZ01", Descrizione = "UNO", DataAgg = D1 };
                Assert.Equal(1, db.InserisciFarmaciATC(atc));
                Assert.Equal(1, db.InserisciFarmaciATC(atc));               // a duplicate code counts as done
                atc.Descrizione = "DUE"; atc.DataAgg = D2;
                // The update is expected to change exactly one row, found by CodiceATC.
                Assert.Equal(1, db.AggiornaFarmaciATC(atc));
                Assert.Equal("DUE", Db.Text("SELECT Descrizione FROM FarmaciATC WHERE CodiceATC = 'Z99ZZ01'"));
                // Cancelling reports one row, and repeating it reports none, so cancellation acts
                // only on live rows.
                Assert.Equal(1, db.AnnullaFarmaciATC(atc));
                Assert.Equal(0, db.AnnullaFarmaciATC(atc));                 // already cancelled
                // The cancelled row can still be deleted by code, so cancelling marks the row
                // rather than removing it.
                Assert.Equal(1, db.EliminaFarmaciATC("Z99ZZ01"));

                // The test supplies IdDitta itself as one above the current maximum;
                // CheckFarmaciDitte is then expected to map the code Z991 back to that id.
                var ditta = new FarmaciDitte { IdDitta = db.GetMaxIdDitta() + 1, CodDitta = "Z991", Descrizione = "DITTA", DataAgg = D1 };
                db.InserisciFarmaciDitte(ditta);
                Assert.Equal(ditta.IdDitta, db.CheckFarmaciDitte("Z991"));
                ditta.Descrizione = "DITTA 2";
                db.AggiornaFarmaciDitte(ditta);
                Assert.Equal("DITTA 2", Db.Text("SELECT Descrizione FROM FarmaciDitte WHERE CodDitta = 'Z991'"));
                Assert.Equal(1, db.AnnullaFarmaciDitte(ditta));
                // A cancelled firm is recognised by -1 in its Annullato column.
                Assert.Equal(-1, Db.Int("SELECT Annullato FROM FarmaciDitte WHERE CodDitta = 'Z991'"));

                var nota = new FarmaciNote { CodNota = "Z9", Descrizione = "NOTA", DataAgg = D1 };
                db.InserisciFarmaciNote(nota);
                nota.Descrizione = "NOTA 2";
                Assert.Equal(1, db.AggiornaFarmaciNote(nota));
                // After the note is cancelled, the update that follows reports 0 rows and
                // Descrizione keeps the value written before the cancellation.
                Assert.Equal(1, db.AnnullaFarmaciNote(nota));
                Assert.Equal(0, db.AggiornaFarmaciNote(nota));               // only live notes are updated
                Assert.Equal("NOTA 2", Db.Text("SELECT Descrizione FROM FarmaciNote WHERE CodNota = 'Z9'"));

                var pa = new FarmaciPA { CodPA = "Z99001", Descrizione = "PRINCIPIO", DataAgg = D1 };
                db.InserisciFarmaciPA(pa);
                pa.Descrizione = "PRINCIPIO 2"; pa.DataAgg = D2;
                db.AggiornaFarmaciPA(pa);
                // Only DataAgg is read back here: finding D2 shows that AggiornaFarmaciPA stored
                // the record's new date.
                Assert.Equal(D2, Date("SELECT DataAgg FROM FarmaciPA WHERE CodPA = 'Z99001'"));
                Assert.Equal(1, db.AnnullaFarmaciPA(pa));
                // As with firms, a cancelled active ingredient holds -1 in Annullato.
                Assert.Equal(-1, Db.Int("SELECT Annullato FROM FarmaciPA WHERE CodPA = 'Z99001'"));
            });
        }

        [Fact]
        public void Farmaci_InsertUpdateCancel_StampTheInputDate()
        {
            Db.With((man, db) =>
            {
                Db.Exec("DELETE FROM Farmaci WHERE Codice = 'Z00000000011'");
                // IdFarm -990011 is the key GetFarmaco looks up below, while Codice is the key the
                // plain SQL checks use.
                var f = new Farmaci { Codice = "Z00000000011", Descrizione = "FARMACO", Prezzo = 3.5m, Commercio = "S", Classe = "A",
                                      CodiceATC = "A10BA02", IdFarm = -990011, DataAgg = D1, CodGE = "GE1" };
                Assert.Equal(1, db.InserisciFarmaci(f));
                // A second insert of the same code also reports 1, as with the ATC table.
                Assert.Equal(1, db.InserisciFarmaci(f));
                // Description, trade flag and date change, while Prezzo and CodGE are left alone,
                // and the read-back expects them unchanged.
                f.Descrizione = "FARMACO 2"; f.Commercio = "N"; f.DataAgg = D2;
                Assert.Equal(1, db.AggiornaFarmaci(f));

                Farmaci letto = null;
                // The using block closes the reader; if Read finds no row, letto stays null and
                // the assertions below fail with a null reference.
                using (var dr = db.GetFarmaco(-990011, false))
                    if (dr.Read())
                        letto = new Farmaci { Descrizione = dr["Descrizione"].ToString(), Commercio = dr["Commercio"].ToString(), Prezzo = Convert.ToDecimal(dr["Prezzo"]), CodGE = dr["CodGE"].ToString() };
                Assert.Equal("FARMACO 2", letto.Descrizione);
                Assert.Equal("N", letto.Commercio);
                Assert.Equal(3.5m, letto.Prezzo);
                Assert.Equal("GE1", letto.CodGE);
                // DataInputAgg is checked against the clock rather than D1 or D2: it must fall
                // within the last hour, so it is stamped when the row is written, not copied from
                // DataAgg.
                Assert.True(Date("SELECT DataInputAgg FROM Farmaci WHERE Codice = 'Z00000000011'") > DateTime.Now.AddHours(-1));

                // The cancellation is expected to change one row.
                Assert.Equal(1, db.AnnullaFarmaci(f));
                Assert.Equal(0, db.AggiornaFarmaci(f));                     // a cancelled drug is not updated
            });
        }

        [Fact]
        public void DrugFile_DitteAndFarmaci_InsertChangeCancel()
        {
            // The drug file is rebuilt before Db.With with three firms and three drugs whose
            // TipoMov is I, V and A; the A rows carry -1 in Annullato, and each numeric suffix 81,
            // 82 and 83 tests one movement type.
            Db.DrugFile(
                "INSERT INTO TabDitte VALUES ('Z81', 'NUOVA', 'I', '2030-01-02 00:00:00', 0), ('Z82', 'CAMBIATA', 'V', '2030-01-02 00:00:00', 0), " +
                "('Z83', 'ANNULLATA', 'A', '2030-01-02 00:00:00', -1)",
                "INSERT INTO TabFarmaci (CodProdotto, Descrizione, PrezzoEuro, Commercio, Classe, DataAggFenlevel, IdEt, TipoMov, Annullato) VALUES " +
                "('Z80000000081', 'NUOVO', 2.5, 'S', 'A', '2030-01-02 00:00:00', -990081, 'I', 0), " +
                "('Z80000000082', 'CAMBIATO', 4.5, 'S', 'A', '2030-01-02 00:00:00', -990082, 'V', 0), " +
                "('Z80000000083', 'ANNULLATO', 1, 'N', 'A', '2030-01-02 00:00:00', -990083, 'A', -1)");
            Db.With((man, db) =>
            {
                Db.ExecAll("DELETE FROM FarmaciDitte WHERE CodDitta IN ('Z81', 'Z82', 'Z83')",
                        "DELETE FROM Farmaci WHERE Codice IN ('Z80000000081', 'Z80000000082', 'Z80000000083')");
                foreach (int n in new[] { 82, 83 })
                {
                    db.InserisciFarmaciDitte(new FarmaciDitte { IdDitta = db.GetMaxIdDitta() + 1, CodDitta = "Z" + n, Descrizione = "VECCHIA", DataAgg = D1 });
                    // IdFarm is -990000 - n, so n = 82 gives -990082, the same as the IdEt value
                    // for that drug in the drug file.
                    db.InserisciFarmaci(new Farmaci { Codice = "Z800000000" + n, Descrizione = "VECCHIO", Prezzo = 1, Commercio = "N", Classe = "A",
                                                      IdFarm = -990000 - n, DataAgg = D1 });
                }

                // OpenDrugFile sets the manager's private drug-file provider and a new
                // cancellation token before the steps run, and the finally block closes the file
                // whether or not a step throws.
                AccessDataProvider dbFarmaci = Db.OpenDrugFile(man);
                try
                {
                    Assert.True((bool)Db.Step(man, "AggiornaFarmaciDitte"));
                    // AggiornaFarmaci takes the id of a new update header returned by
                    // InserisciAggFarmaci, and both steps are expected to return true.
                    Assert.True((bool)Db.Step(man, "AggiornaFarmaci", db.InserisciAggFarmaci(Db.Agg(1))));
                }
                finally { dbFarmaci.CloseConnection(); }

                // Z81 must appear with its new name, Z82 must be overwritten (including Commercio
                // S over the old N), and Z83 must hold -1 in Annullato.
                Assert.Equal("NUOVA", Db.Text("SELECT Descrizione FROM FarmaciDitte WHERE CodDitta = 'Z81'"));
                Assert.Equal("CAMBIATA", Db.Text("SELECT Descrizione FROM FarmaciDitte WHERE CodDitta = 'Z82'"));
                Assert.Equal(-1, Db.Int("SELECT Annullato FROM FarmaciDitte WHERE CodDitta = 'Z83'"));
                Assert.Equal("NUOVO", Db.Text("SELECT Descrizione FROM Farmaci WHERE Codice = 'Z80000000081'"));
                Assert.Equal("CAMBIATO", Db.Text("SELECT Descrizione FROM Farmaci WHERE Codice = 'Z80000000082'"));
                Assert.Equal("S", Db.Text("SELECT Commercio FROM Farmaci WHERE Codice = 'Z80000000082'"));
                Assert.Equal(-1, Db.Int("SELECT Annullato FROM Farmaci WHERE Codice = 'Z80000000083'"));
            });
        }

        [Fact]
        public void FarmaciDiabete_InsertUpdateAndCorrections()
        {
            Db.With((man, db) =>
            {
                // Here IdFarm is positive, unlike the Farmaci ids above, and it is the key for
                // every FarmaciDiabete call below.
                Db.Exec("DELETE FROM FarmaciDiabete WHERE IdFarm = 990021");
                var fd = new FarmaciDiabete { IdFarm = 990021, Descr = "INSULINA", TipoIns = 1, Visibile = 1, Ordine = 5, CodFarmaco = "Z00000000021",
                                              DataAgg = D1, UM = "UI", ValMin = 1, ValMax = 40, ValQuantum = 0.5f };
                Assert.Equal(1, db.InserisciFarmaciDiabete(fd));
                Assert.Equal(1, db.InserisciFarmaciDiabete(fd));
                fd.Descr = "INSULINA 2"; fd.TipoIns = 2;
                Assert.Equal(1, db.AggiornaFarmaciDiabete(fd));
                // After the update, the row is expected to be found by id, current description and
                // drug code.
                Assert.True(db.CheckFarmacoDiabete(990021, "INSULINA 2", "Z00000000021"));
                // ValMax is compared as a double; the value 40 shows the update left it as
                // inserted.
                Assert.Equal(40, Convert.ToDouble(Db.Scalar("SELECT ValMax FROM FarmaciDiabete WHERE IdFarm = 990021")));

                // Two overloads each change part of the row: the first sets description and drug
                // code, the second only DataAgg, and the reader below sees both changes.
                db.AggiornaFarmaciDiabete(990021, "INSULINA 3", "Z00000000022");
                db.AggiornaFarmaciDiabete(990021, (DateTime?)D2);
                using (var dr = db.GetFarmacoDiabete(990021))
                {
                    Assert.True(dr.Read());
                    Assert.Equal("INSULINA 3", dr["Descr"].ToString().Trim());
                    Assert.Equal("Z00000000022", dr["CodFarmaco"].ToString().Trim());
                    Assert.Equal(D2, Convert.ToDateTime(dr["DataAgg"]));
                }
                // This correction is keyed by drug code, not by id, so the new code Z00000000022
                // set above is what finds the row.
                Assert.Equal(1, db.CorreggiTipoInsInFarmaciDiabete("Z00000000022", 3));
                Assert.Equal(0, db.CorreggiTipoInsInFarmaciDiabete("Z00000000022", 3)); // already right
                // Deleting by id removes the one test row.
                Assert.Equal(1, db.CancellaFarmaciDiabete(990021));
            });
        }

        [Fact]
        public void TipiInsuline_Presidi_GruppiEquivalenza()
        {
            Db.With((man, db) =>
            {
                Db.ExecAll("DELETE FROM FarmaciDiabeteTipi WHERE TipoIns = 9931", "DELETE FROM PresidiDiabete WHERE IdProdotto = 990031",
                        "DELETE FROM FarmaciGE WHERE CodGE = 'ZGE9931'");

                var tipo = new FarmaciDiabeteTipi { TipoIns = 9931, Descrizione = "RAPIDA", Condizione = "C", codATC = "A10AB01", DataAgg = D1 };
                db.InserisciFarmaciDiabeteTipi(tipo);
                tipo.Descrizione = "LENTA";
                Assert.Equal(1, db.AggiornaFarmaciDiabeteTipi(tipo));
                Assert.Equal("LENTA", Db.Text("SELECT Descrizione FROM FarmaciDiabeteTipi WHERE TipoIns = 9931"));
                Assert.Equal(1, db.AnnullaFarmaciDiabeteTipi(tipo));        // types are deleted
                // A count of zero shows the type row was removed, not flagged.
                Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM FarmaciDiabeteTipi WHERE TipoIns = 9931"));

                var presidio = new PresidiDiabete { IdProdotto = 990031, Descrizione = "STRISCE", Visibile = 1, Prezzo = 12.3m, Codice = "Z31",
                                                    Confezione = 50, Commercio = "S", Annullato = 0, DataAgg = D1 };
                Assert.Equal(1, db.InserisciPresidiDiabete(presidio));
                presidio.Confezione = 25;
                Assert.Equal(1, db.AggiornaPresidiDiabete(presidio));
                // The pack size read back shows the update wrote Confezione.
                Assert.Equal(25, Db.Int("SELECT Confezione FROM PresidiDiabete WHERE IdProdotto = 990031"));
                Assert.Equal(1, db.AnnullaPresidiDiabete(presidio));

                var ge = new FarmaciGE { CodGE = "ZGE9931", Descrizione = "GRUPPO", DescrizioneEstesa = "GRUPPO ESTESO", DataAgg = D1, IdGE = 9931 };
                Assert.Equal(1, db.InserisciFarmaciGE(ge));
                // As with the other tables, repeating the insert for the same group code still
                // reports 1.
                Assert.Equal(1, db.InserisciFarmaciGE(ge));
                ge.Descrizione = "GRUPPO 2"; ge.DataAgg = D2;
                Assert.Equal(1, db.AggiornaFarmaciGE(ge));
                Assert.Equal("GRUPPO 2", Db.Text("SELECT Descrizione FROM FarmaciGE WHERE CodGE = 'ZGE9931'"));
                Assert.Equal(D2, Date("SELECT DataAgg FROM FarmaciGE WHERE CodGE = 'ZGE9931'"));
                Assert.Equal(1, db.AnnullaFarmaciGE(ge));
                // EliminaFarmaciGE removes the cancelled group by code, so no row with this code
                // is left.
                Assert.Equal(1, db.EliminaFarmaciGE("ZGE9931"));
            });
        }
    }
}
