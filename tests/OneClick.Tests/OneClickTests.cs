/*
 * Runs the OneClick plug-in jobs against the test database. Each test clears its own centre and
 * IdAna range with Db.Clear, builds patients, values and prescriptions through Db, then calls a
 * ServerManager job through Db.Call, which sends Base64 JSON and decodes the Base64 JSON answer.
 * Searches go through Ricerca, which starts the job and polls GetStato until the search leaves the
 * running state. Every call builds a new ServerManager, yet GetStato reports a search started by
 * another instance, so the search state outlives any single instance. With parallel runs disabled,
 * tests take turns on that shared search and on the shared drug rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.OneClick.ServerManager.Componenti;
using Xunit;

namespace OneClick.Tests
{
    /// <summary>
    /// The OneClick jobs called as the host and the client's remote branch call them: Base64 of the JSON
    /// the client sends (SymeNix.OneClick/DataAccess.cs), on patients each test makes in its own centre.
    /// </summary>
    public class OneClickTests
    {
        /// <summary>
        /// Set once, when the class is first used, so every date a test builds and later compares
        /// (such as the eGFR Data at 304) counts from the same day even if the run crosses
        /// midnight.
        /// </summary>
        private static readonly DateTime Oggi = DateTime.Today;
        // Drugs: basal insulin (TipoIns 3), rapid insulin (TipoIns 1), oral agent (TipoIns > 1000).
        private static readonly int Basale = 9190001, Rapida = 9190002, Orale = 9190003;

        /// <summary>
        /// StartRicerca must answer IsOK, then GetStato is polled every 100 ms: StatusProgresso 1
        /// means still running, and any other value must be 2, whose Stato is returned with its
        /// results. The search gets 60 seconds before the test fails.
        /// </summary>
        private static Stato Ricerca(int idCentro, int mesi, double hba1cThreshold)
        {
            var esito = Db.Call<EsitoOperazione>(Db.Manager().StartRicerca, new { idCentro, mesi, hba1cThreshold });
            Assert.True(esito.IsOK, esito.Errore);
            var sw = Stopwatch.StartNew();
            while (true)
            {
                // "NULLA" is the no-parameter value, and Db.Call passes it unchanged because it is
                // a string.
                var stato = Db.Call<Stato>(Db.Manager().GetStato, "NULLA");
                if (stato.StatusProgresso != 1)
                {
                    // On 0 or any other state the assertion fails, with the job's Errore as its
                    // message.
                    Assert.True(stato.StatusProgresso == 2, stato.Errore);
                    return stato;
                }
                Assert.True(sw.Elapsed < TimeSpan.FromSeconds(60), "search still running");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Five patients, a 12-month window and a threshold of 7.0. Only A+1 (8.2) and A+2 (7.5)
        /// qualify: A+3 is at 6.0, A+4's prescription is 14 months old and so is A+5's HbA1c. A+1
        /// then checks the values computed from its data.
        /// </summary>
        [Fact]
        public void Ricerca_ListaPazientiConValoriCalcolati()
        {
            // Patients are numbered A+1 onwards, so Db.Clear(A, C), which covers A..A+999 and
            // centre C, removes whatever an earlier run left.
            const int C = 9101, A = 9101000;
            Db.Clear(A, C);
            // A+1 on insulin (basal + rapid), HbA1c 8.2, LDL 150, PAS 150, an ASCVD code.
            Db.Paziente(A + 1, C, "M", Oggi.AddYears(-60));
            Db.Valore(A + 1, -231, Oggi.AddMonths(-1), 8.2);
            // Prescrizione adds each drug to FarmaciDiabete only if it is missing, so Basale,
            // Rapida and Orale are created once and shared by every test; Clear never removes
            // them.
            Db.Prescrizione(A + 1, 1, Oggi.AddMonths(-1), (Basale, 3, 6, 20), (Rapida, 1, 1, 6), (Rapida, 1, 5, 8));
            Db.Valore(A + 1, -185, Oggi.AddMonths(-2), 150);
            Db.Valore(A + 1, -685, Oggi.AddMonths(-2), 150);
            Db.Valore(A + 1, -686, Oggi.AddMonths(-2), 85);
            Db.Valore(A + 1, -673, Oggi.AddMonths(-2), 80);
            Db.Valore(A + 1, -674, Oggi.AddMonths(-2), 175);
            Db.Exec("INSERT INTO SchedeCodificheDati (IdAna, IdCodice) VALUES (:p0, -3031)", A + 1);
            // Smoker (1) on its latest lifestyle form 99; another form of the same day says otherwise.
            Db.Exec("INSERT INTO StiliDiVitaDati (IdAna, IdScheda, Data, Fumatore) VALUES (:p0, 98, :p1, 2)", A + 1, Oggi.AddMonths(-2));
            Db.Exec("INSERT INTO StiliDiVitaDati (IdAna, IdScheda, Data, Fumatore) VALUES (:p0, 99, :p1, 1)", A + 1, Oggi.AddMonths(-2));
            // A+2 on oral drugs only, HbA1c 7.5.
            Db.Paziente(A + 2, C, "F", Oggi.AddYears(-70));
            Db.Valore(A + 2, -231, Oggi.AddMonths(-3), 7.5);
            Db.Prescrizione(A + 2, 1, Oggi.AddMonths(-3), (Orale, 1001, 1, 1));
            // A+3 below the threshold.
            Db.Paziente(A + 3, C, "M", Oggi.AddYears(-50));
            Db.Valore(A + 3, -231, Oggi.AddMonths(-1), 6.0);
            Db.Prescrizione(A + 3, 1, Oggi.AddMonths(-1), (Orale, 1001, 1, 1));
            // A+4: last prescription 14 months ago, outside the 12 months.
            Db.Paziente(A + 4, C, "M", Oggi.AddYears(-50));
            Db.Valore(A + 4, -231, Oggi.AddMonths(-1), 9.0);
            Db.Prescrizione(A + 4, 1, Oggi.AddMonths(-14), (Orale, 1001, 1, 1));
            // A+5: HbA1c measured 14 months ago, outside the 12 months.
            Db.Paziente(A + 5, C, "F", Oggi.AddYears(-50));
            Db.Valore(A + 5, -231, Oggi.AddMonths(-14), 9.0);
            Db.Prescrizione(A + 5, 1, Oggi.AddMonths(-1), (Orale, 1001, 1, 1));

            Stato stato = Ricerca(C, 12, 7.0);

            Assert.Equal(2, stato.Trovati);
            Assert.Equal(new[] { A + 1, A + 2 }, stato.ListaAnagraficaOneClick.Select(p => p.IdAna).OrderBy(i => i));
            var p1 = stato.ListaAnagraficaOneClick.Single(p => p.IdAna == A + 1);
            Assert.Equal(8.2, p1.HbA1c, 3);
            // UnitaTotaleBasale is the single basal dose of 20; Totale expects 14, the sum of the
            // two rapid doses, 6 and 8.
            Assert.Equal(20, p1.UnitaTotaleBasale);
            Assert.Equal(14, p1.Totale);
            Assert.Equal(26.1, p1.BMI, 1);
            Assert.Equal(150, p1.ColesteroloLDL.Valore);
            Assert.Equal("Sì", p1.DislipidemiaDescrizione);
            Assert.Equal("Sì", p1.IpertensioneDescrizione);
            Assert.Equal("150/85", p1.PASPADDescrizione);
            Assert.Equal("Sì", p1.ASCVDDescrizione);
            // Forms 98 and 99 have the same date, so the expected 1 is the value of form 99, the
            // one with the higher IdScheda.
            Assert.Equal((short)1, p1.Fumatore);
            var p2 = stato.ListaAnagraficaOneClick.Single(p => p.IdAna == A + 2);
            Assert.Equal("No", p2.DislipidemiaDescrizione);
            Assert.Equal("No", p2.ASCVDDescrizione);
            // ListaTerapie holds the drug's Descr, which Prescrizione sets to "Farmaco " followed
            // by its IdFarm.
            Assert.Equal(new[] { "Farmaco " + Orale }, p2.ListaTerapie);
        }

        /// <summary>
        /// Candidati adds 5000 patients to centre 9102, none with a prescription. The test checks
        /// that the search is still running after 300 ms, stops it, and after one second expects
        /// the idle state 0 with no list. The finally removes the candidates even when an assertion
        /// fails, because their AnamnesiDiabetologica rows lie beyond Clear's A..A+999 range.
        /// </summary>
        [Fact]
        public void Stop_InterrompeLaRicerca()
        {
            const int C = 9102, A = 9300000;
            Db.Clear(A, C);
            // Many candidates (none with a prescription), so the scan is still running when Stop comes.
            Db.Candidati(A, C);
            try
            {
                Assert.True(Db.Call<EsitoOperazione>(Db.Manager().StartRicerca, new { idCentro = C, mesi = 12, hba1cThreshold = 7.0 }).IsOK);
                // Gives the background search time to start; the check below needs the scan to
                // still be running at this point.
                Thread.Sleep(300);
                Assert.Equal(1, Db.Call<Stato>(Db.Manager().GetStato, "NULLA").StatusProgresso);

                var stop = Db.Call<EsitoOperazione>(Db.Manager().Stop, "NULLA");

                Assert.True(stop.IsOK && stop.IsStopEseguito, stop.Errore);
                Thread.Sleep(1000);
                var stato = Db.Call<Stato>(Db.Manager().GetStato, "NULLA");
                // 0 is the idle state: a stopped search leaves no result list, unlike a finished
                // one, which ends at 2.
                Assert.Equal(0, stato.StatusProgresso);
                Assert.Null(stato.ListaAnagraficaOneClick);
            }
            finally
            {
                Db.RimuoviCandidati(A, C);
            }
        }

        /// <summary>
        /// Centre C (9106) gets one qualifying patient plus 5000 candidates from 9310000, and
        /// centre C2 (9109) gets one qualifying patient. C's search starts first, and while it runs
        /// Ricerca starts C2's. The list that comes back holds A+1, C's patient: the second start
        /// still answered IsOK but did not replace the running search, and the polling waited for
        /// C's search to end.
        /// </summary>
        [Fact]
        public void SecondoStartMentreGiraNonAvviaUnaSecondaRicerca()
        {
            const int C = 9106, A = 9106000, C2 = 9109, A2 = 9109000, Molti = 9310000;
            Db.Clear(A, C);
            Db.Clear(A2, C2);
            // Both patients have HbA1c 8.0 and a one-month-old oral prescription, so each
            // qualifies in its own centre at threshold 7.0.
            foreach (var (id, centro) in new[] { (A + 1, C), (A2 + 1, C2) })
            {
                Db.Paziente(id, centro, "M", Oggi.AddYears(-60));
                Db.Valore(id, -231, Oggi.AddMonths(-1), 8.0);
                Db.Prescrizione(id, 1, Oggi.AddMonths(-1), (Orale, 1001, 1, 1));
            }
            // Many more candidates in C, so its search still runs when the start for C2 comes.
            Db.Candidati(Molti, C);
            try
            {
                Assert.True(Db.Call<EsitoOperazione>(Db.Manager().StartRicerca, new { idCentro = C, mesi = 12, hba1cThreshold = 7.0 }).IsOK);
                // Lets C's search get under way before the second start arrives.
                Thread.Sleep(300);

                // A search of C2 would end long before C's, with C2's patient.
                var lista = Ricerca(C2, 12, 7.0).ListaAnagraficaOneClick;

                Assert.Equal(A + 1, Assert.Single(lista).IdAna);
            }
            finally
            {
                // Clear(A, C) on a later run would remove C's AnagDati by centre, but not the
                // AnamnesiDiabetologica rows from Molti+1 onwards.
                Db.RimuoviCandidati(Molti, C);
            }
        }

        /// <summary>
        /// Protocol IdAltro ('Altro') is created fresh and A+1 joins it. ApplicaTag then marks A+1
        /// and A+2 with the OneClick protocol, and ProtocolliDesc lists all of a patient's
        /// protocols, which for A+1 is expected as "OneClick, Altro". A second call with only A+3
        /// must leave a single OneClick row in the table and clear it from A+1 and A+2, while A+1
        /// keeps Altro.
        /// </summary>
        [Fact]
        public void ApplicaTag_SostituisceLaSelezioneOneClick()
        {
            const int C = 9103, A = 9103000, IdAltro = 9103001;
            Db.Clear(A, C);
            Db.Exec("DELETE FROM AnagProtocolli WHERE IdProtocollo = :p0", IdAltro);
            Db.Exec("INSERT INTO AnagProtocolli (IdProtocollo, CodiceSYMENIX, Descrizione, Visibile) VALUES (:p0, 'T9103', 'Altro', 1)", IdAltro);
            for (int i = 1; i <= 3; i++) Db.Paziente(A + i, C, "M", Oggi.AddYears(-60));
            Db.Exec("INSERT INTO AnagProtocolliDati (IdProtocollo, IdAna, DataInizio) VALUES (:p0, :p1, :p2)", IdAltro, A + 1, Oggi.AddYears(-1));
            // A NULL ProtocolliDesc comes back as DBNull, which "as string" turns into null; hence
            // the IsNullOrEmpty check at 240.
            Func<int, string> desc = idAna => Db.Scalar("SELECT ProtocolliDesc FROM AnagDati WHERE IdAna = :p0", idAna) as string;

            var esito = Db.Call<EsitoOperazione>(Db.Manager().ApplicaTag, new { lista = new List<int> { A + 1, A + 2 }, idLogin = 7, idCentro = C });

            Assert.True(esito.IsOK, esito.Errore);
            // The test does not set the OneClick protocol's id, so it is looked up by
            // CodiceSYMENIX '0001' and its description.
            int idOneClick = Convert.ToInt32(Db.Scalar("SELECT IdProtocollo FROM AnagProtocolli WHERE CodiceSYMENIX = '0001' AND Descrizione = 'OneClick'"));
            // Each new row must carry the centre and the idLogin 7 sent in the call.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM AnagProtocolliDati WHERE IdProtocollo = :p0 AND IdCentro = :p1 AND IdLoginInput = 7 AND IdAna IN (:p2, :p3)", idOneClick, C, A + 1, A + 2)));
            Assert.Equal("OneClick, Altro", desc(A + 1));
            Assert.Equal("OneClick", desc(A + 2));

            // A new selection replaces the previous one.
            esito = Db.Call<EsitoOperazione>(Db.Manager().ApplicaTag, new { lista = new List<int> { A + 3 }, idLogin = 7, idCentro = C });

            Assert.True(esito.IsOK, esito.Errore);
            // This count has no centre filter, so it expects no OneClick row of any patient or
            // centre to remain except A+3's.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM AnagProtocolliDati WHERE IdProtocollo = :p0", idOneClick)));
            Assert.Equal("Altro", desc(A + 1));
            Assert.True(string.IsNullOrEmpty(desc(A + 2)));
            Assert.Equal("OneClick", desc(A + 3));
        }

        /// <summary>
        /// A ProtocolliDesc field row with IdCampo 9104 is inserted only if none exists. The id is
        /// then read back, because an existing row may have a different IdCampo, and
        /// GetCampoOneClick must return that one.
        /// </summary>
        [Fact]
        public void GetCampoOneClick_LeggeIlCampoProtocolliDesc()
        {
            if (Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM AnagCampiDinamici WHERE Nome = 'ProtocolliDesc'")) == 0)
                Db.Exec("INSERT INTO AnagCampiDinamici (IdCampo, Nome, Tipo, Grandezza, Posizione) VALUES (9104, 'ProtocolliDesc', 'varchar', 255, 12)");
            int idCampo = Convert.ToInt32(Db.Scalar("SELECT IdCampo FROM AnagCampiDinamici WHERE Nome = 'ProtocolliDesc'"));

            var esito = Db.Call<EsitoOperazione<AnagCampiDinamici>>(Db.Manager().GetCampoOneClick, "NULLA");

            Assert.True(esito.IsOK, esito.Errore);
            Assert.Equal(idCampo, esito.Return.IdCampo);
        }

        /// <summary>
        /// IFCC 48 mmol/mol converts as 48 × 0.0915 + 2.15 = 6.542 %, above 6.5; 47 gives 6.4505 %,
        /// below it. So only A+1 is found, and its HbA1c is reported in percent, checked to three
        /// decimals.
        /// </summary>
        [Fact]
        public void Regole_HbA1cIFCCConvertitaInNGSP()
        {
            const int C = 9105, A = 9105000;
            Db.Clear(A, C);
            // IFCC (IdValore -1651) 48 mmol/mol = 6.542 %, 47 = 6.45 %; threshold 6.5.
            foreach (var (id, ifcc) in new[] { (A + 1, 48.0), (A + 2, 47.0) })
            {
                Db.Paziente(id, C, "M", Oggi.AddYears(-60));
                Db.Valore(id, -1651, Oggi.AddMonths(-1), ifcc);
                Db.Prescrizione(id, 1, Oggi.AddMonths(-1), (Orale, 1001, 1, 1));
            }

            var lista = Ricerca(C, 12, 6.5).ListaAnagraficaOneClick;

            Assert.Equal(A + 1, Assert.Single(lista).IdAna);
            Assert.Equal(6.542, lista[0].HbA1c, 3);
        }

        [Fact]
        public void Regole_eGFR_CalcolatoDallaCreatininaPiuRecenteOppureMisurato()
        {
            const int C = 9107, A = 9107000;
            Db.Clear(A, C);
            // Birth dates and value dates are set from the creatinine date, so each patient's age
            // and the order of creatinine against measured eGFR are fixed relative to it.
            DateTime dataCreat = Oggi.AddMonths(-1);
            // A+1: creatinine 1.0 newer than the measured eGFR: CKD-EPI for a man of 60, 141 * (1/0.9)^-1.209 * 0.993^60.
            Db.Paziente(A + 1, C, "M", dataCreat.AddYears(-60).AddDays(-10));
            Db.Valore(A + 1, -204, dataCreat, 1.0);
            // The measured eGFR of 50 is three months older than the creatinine, so the computed
            // 81.4 is expected instead.
            Db.Valore(A + 1, -1971, dataCreat.AddMonths(-3), 50);
            // A+2: a woman, creatinine 0.6 newer: 144 * (0.6/0.7)^-0.329 * 0.993^60.
            Db.Paziente(A + 2, C, "F", dataCreat.AddYears(-60).AddDays(-10));
            Db.Valore(A + 2, -204, dataCreat, 0.6);
            // A+3: measured eGFR newer than the creatinine.
            Db.Paziente(A + 3, C, "M", dataCreat.AddYears(-60));
            Db.Valore(A + 3, -204, dataCreat.AddMonths(-3), 1.0);
            // Here the measured 75 is newer, so it is expected as it stands, with its own date
            // (checked at 304).
            Db.Valore(A + 3, -1971, dataCreat, 75);
            for (int i = 1; i <= 3; i++)
            {
                Db.Valore(A + i, -231, Oggi.AddMonths(-1), 8.0);
                Db.Prescrizione(A + i, 1, Oggi.AddMonths(-1), (Orale, 1001, 1, 1));
            }

            var lista = Ricerca(C, 12, 7.0).ListaAnagraficaOneClick;

            Assert.Equal(81.4, lista.Single(p => p.IdAna == A + 1).eGFR_CKDEPI.Valore, 1);
            Assert.Equal(99.4, lista.Single(p => p.IdAna == A + 2).eGFR_CKDEPI.Valore, 1);
            Assert.Equal(75, lista.Single(p => p.IdAna == A + 3).eGFR_CKDEPI.Valore);
            Assert.Equal(dataCreat, lista.Single(p => p.IdAna == A + 3).eGFR_CKDEPI.Data);
        }

        /// <summary>
        /// Patients A+0..A+3 each get an oral prescription six months old and a newer one, a month
        /// old, with the listed drugs; TipoTerapia must come from the newer one only. The expected
        /// values are compared in IdAna order, starting with A+0, which Clear(A, C) also covers.
        /// </summary>
        [Fact]
        public void Regole_TipoTerapiaDaiFarmaciDellUltimaPrescrizione()
        {
            const int C = 9108, A = 9108000;
            Db.Clear(A, C);
            var prescrizioni = new[]
            {
                new[] { (Basale, 3, 6, 20.0) },                                   // basal only: BOT
                new[] { (Basale, 3, 6, 20.0), (Rapida, 1, 3, 6.0) },              // basal + rapid: BB
                new[] { (Orale, 1001, 1, 1.0) },                                  // orals only: OT
                new[] { (Orale, 1001, 1, 1.0), (Rapida, 1, 3, 6.0) },             // rapid + orals: none
            };
            for (int i = 0; i < prescrizioni.Length; i++)
            {
                Db.Paziente(A + i, C, "M", Oggi.AddYears(-60));
                Db.Valore(A + i, -231, Oggi.AddMonths(-1), 8.0);
                // An older prescription does not count: only the latest within the months.
                Db.Prescrizione(A + i, 1, Oggi.AddMonths(-6), (Orale, 1001, 1, 1));
                Db.Prescrizione(A + i, 2, Oggi.AddMonths(-1), prescrizioni[i]);
            }

            var lista = Ricerca(C, 12, 7.0).ListaAnagraficaOneClick;

            Assert.Equal(new[] { (int)TipoTerapia.BasalBolus, (int)TipoTerapia.Premiscelata, (int)TipoTerapia.Orali, (int)TipoTerapia.Nessuna },
                         Enumerable.Range(0, 4).Select(i => lista.Single(p => p.IdAna == A + i).TipoTerapia));
        }
    }
}
