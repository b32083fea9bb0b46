/*
 * Runs the LANLETRA plug-in end to end through ManagerServer on the data Dati seeds. The
 * extraction runs in the background: Avvia starts it, and FinoAllaFine polls the status until
 * statoProgresso is no longer 1. In these tests, 2 follows a finished extraction, -1 a failed one
 * and 0 a stopped one. Status and file are read through new ManagerServer instances, so the
 * extraction state outlives the instance that started it, and each test must leave it idle or
 * finished. Estrai splits the file into a NUL-padded, pipe-separated ASCII header in the first
 * 1048576 bytes and the gzip-compressed XML after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.OracleClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using Xunit;
using GenderEnum = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA.GenderEnum;

namespace LANLETRA.Tests
{
    /// <summary>
    /// The LANLETRA jobs called as the host calls the plug-in for the client (LANLETRAEstrattoreDataAccess):
    /// Base64 of the client's JSON in and out; the file through the typed GetFileLANLETRA.
    /// </summary>
    public class LANLETRATests
    {
        /// <summary>
        /// xUnit makes a new instance for each test; only the first call to Prepara seeds.
        /// </summary>
        public LANLETRATests()
        {
            Dati.Prepara();
        }

        /// <summary>
        /// The jobs take their input as Base64 of UTF-8 JSON, as the client sends it.
        /// </summary>
        private static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private static StatoEstrazione Stato()
        {
            // A new ManagerServer on each call still reports the extraction started through
            // another instance.
            return Db.Call<StatoEstrazione>(Db.Manager().GetStatoEstrazioneLANLETRA, "NULLA");
        }

        private static void Avvia(int centerId, int protocolId, string atteso = "1")
        {
            // The JSON keys are the anonymous property names; a protocolId of 0 extracts every
            // patient of the centre, as the period-filter test shows.
            string risposta = Db.Manager().StartEstrazioneLANLETRA(Base64(JObject.FromObject(new
            {
                startDate = Dati.Da, endDate = Dati.A, centerId, protocolId, datacovid = (DateTime?)null
            }).ToString()));
            // "1" means the extraction started; while another is running, the answer is "0".
            Assert.Equal(atteso, risposta);
        }

        /// <summary>Follows the extraction with GetStatoEstrazioneLANLETRA until it is no longer running.</summary>
        internal static StatoEstrazione FinoAllaFine()
        {
            var sw = Stopwatch.StartNew();
            while (true)
            {
                StatoEstrazione stato = Stato();
                // Any value other than 1 ends the wait, a failure (-1) included.
                if (stato.statoProgresso != 1)
                    return stato;
                // Polls every 100 ms for at most 120 seconds.
                Assert.True(sw.Elapsed < TimeSpan.FromSeconds(120), "extraction still running");
                Thread.Sleep(100);
            }
        }

        /// <summary>Runs an extraction to the end and returns the file's header and XML.</summary>
        private static (string[] header, long lunghezza, XDocument xml) Estrai(int centerId, int protocolId)
        {
            Avvia(centerId, protocolId);
            StatoEstrazione stato = FinoAllaFine();
            Assert.True(stato.statoProgresso == 2, "state " + stato.statoProgresso + ", errors " + stato.Eccezione);
            Assert.Equal(100.0, stato.stato);

            // GetFileLANLETRA returns a task; Result blocks until the path is known.
            string path = Db.Manager().GetFileLANLETRA(centerId).Result;
            byte[] file = File.ReadAllBytes(path);
            // The header area is padded with NUL bytes, which TrimEnd removes before the split.
            string header = Encoding.ASCII.GetString(file, 0, 1048576).TrimEnd('\0');
            // The gzip stream starts right after the fixed header area and runs to the end of the
            // file.
            using (var gz = new GZipStream(new MemoryStream(file, 1048576, file.Length - 1048576), CompressionMode.Decompress))
                return (header.Split('|'), file.Length, XDocument.Load(gz));
        }

        private static XElement Paziente(XDocument xml, string ddn)
        {
            // Returns null when the patient is missing; every seeded patient has a distinct birth
            // date, so SingleOrDefault does not throw.
            return xml.Root.Elements("Dati_Anagrafici").SingleOrDefault(p => (string)p.Attribute("AMDA004") == ddn);
        }

        [Fact]
        public void GetProtocolli_ListaIProtocolli()
        {
            var protocolli = Db.Call<List<CodificaAnagrafica>>(Db.Manager().GetProtocolli, "NULLA");

            // Single fails if the seeded protocol is missing or listed twice; IdCodifica holds the
            // same id as a short.
            CodificaAnagrafica p = protocolli.Single(x => x.Id == Dati.Protocollo);
            Assert.Equal("Protocollo LANLETRA 92", p.Descrizione);
            Assert.Equal((short)Dati.Protocollo, p.IdCodifica);
        }

        [Fact]
        public void SetGetQuestionarioLANLETRA_SalvaERileggeConIMedici()
        {
            const int centro = 9204;
            // Centre 9204 has no seeded data, and Prepara clears its survey at the start of each
            // run.
            var survay = new LANLETRASurvay(centro) { DiabActHours = 36, StructureType = StructureTypeEnum.Complex, IsDayHospital = true, Other = "Podologo" };
            survay.DoctorsDetailList = new ObservableCollection<LANLETRADoctorDetails>
            {
                new LANLETRADoctorDetails { Name = "Rossi", Gender = GenderEnum.Male, DayOfBirth = new DateTime(1970, 1, 2) },
                new LANLETRADoctorDetails { Name = "Bianchi", Gender = GenderEnum.Female }
            };
            // The key "survay" follows the client's spelling; the saved survey comes back with its
            // new Id.
            var salvato = Db.Call<LANLETRASurvay>(Db.Manager().SetQuestionarioLANLETRA, new { survay });
            Assert.True(salvato.Id > 0);

            // The client's key is "centerid".
            var letto = Db.Call<LANLETRASurvay>(Db.Manager().GetQuestionarioLANLETRA, new { centerid = centro });
            Assert.Equal(salvato.Id, letto.Id);
            Assert.Equal(36, letto.DiabActHours);
            Assert.Equal(StructureTypeEnum.Complex, letto.StructureType);
            Assert.True(letto.IsDayHospital);
            Assert.Equal("Podologo", letto.Other);
            Assert.Equal(new[] { "Rossi", "Bianchi" }, letto.DoctorsDetailList.Select(d => d.Name));
            Assert.Equal(GenderEnum.Male, letto.DoctorsDetailList[0].Gender);
            Assert.Equal(new DateTime(1970, 1, 2), letto.DoctorsDetailList[0].DayOfBirth);

            // Saved again with one doctor: the survey is updated, its doctors replaced.
            letto.DiabActHours = 20;
            letto.DoctorsDetailList.RemoveAt(1);
            // letto carries its Id, so this save updates the same survey instead of adding a
            // second one.
            Db.Call(Db.Manager().SetQuestionarioLANLETRA, new { survay = letto });
            var riletto = Db.Call<LANLETRASurvay>(Db.Manager().GetQuestionarioLANLETRA, new { centerid = centro });
            Assert.Equal(salvato.Id, riletto.Id);
            Assert.Equal(20, riletto.DiabActHours);
            Assert.Equal("Rossi", riletto.DoctorsDetailList.Single().Name);
        }

        [Fact]
        public void SetGetCodiceLANLETRA_ConLeChiaviDelClient()
        {
            // Saving the code answers 1; centre 9203's code is changed only here, and no test
            // reads its header code.
            Assert.Equal(1, Db.Call<int>(Db.Manager().SetCodiceLANLETRA, new { centerid = 9203, amdcode = "ZZ9203" }));
            Assert.Equal("ZZ9203", Db.Call<string>(Db.Manager().GetCodiceLANLETRA, new { centerid = 9203 }));
            Assert.Equal("LAN9201", Db.Call<string>(Db.Manager().GetCodiceLANLETRA, new { centerid = Dati.Centro }));
        }

        [Fact]
        public void Estrazione_CentroProtocolloPeriodo_FileConIPazienti()
        {
            // Protocol 92 limits the file to the single patient Dati put in that protocol.
            var (header, lunghezza, xml) = Estrai(Dati.Centro, Dati.Protocollo);

            // Header: 4 indicators | centre code | file length | version.
            Assert.Equal("LAN9201", header[4]);
            // The length field is the whole file, header area included.
            Assert.Equal(lunghezza.ToString(), header[5]);
            Assert.Equal("ver2.8", header[6]);
            Assert.Equal("9201", (string)xml.Root.Attribute("CodiceCentro"));

            // Only the protocol's patient, active, with the period's HbA1c and drugs and the infarction.
            XElement p = xml.Root.Elements("Dati_Anagrafici").Single();
            Assert.Equal(Dati.Attivo, (string)p.Attribute("AMDA004"));
            Assert.Equal("LAN9201", (string)p.Attribute("AMDA001"));
            Assert.Equal("105", (string)p.Attribute("AMDA024"));
            Assert.Equal("true", (string)p.Element("pazienteAttivo"));
            // Keeps only the child elements that carry a CodiceLANLETRA attribute.
            var dati = p.Elements().Where(e => e.Attribute("CodiceLANLETRA") != null).ToList();
            XElement hba1c = dati.Single(d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA002");
            Assert.Equal("2024-06-01", (string)hba1c.Attribute("Data"));
            // Valore is written in the current culture, so it is parsed in the same culture.
            Assert.Equal(7.2, double.Parse((string)hba1c.Attribute("Valore"), System.Globalization.CultureInfo.CurrentCulture));
            Assert.Equal("A10BA02", (string)dati.Single(d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA203").Attribute("LANLETRA200"));
            // LANLETRA124 is also found on an element with another name, so the element name picks
            // the one to check.
            Assert.Equal("C10AA05", (string)dati.Single(d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA124" && d.Name == "Dati_Numerici").Attribute("LANLETRA200"));
            Assert.Contains(dati, d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA047" && (string)d.Attribute("Valore") == "S");
            Assert.Contains(dati, d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA090");
            // Strips per unit and period keep their fraction; two negative monofilaments make the sensitivity negative.
            Assert.Equal(0.5, double.Parse((string)dati.Single(d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA215").Attribute("Valore"), System.Globalization.CultureInfo.CurrentCulture));
            Assert.Equal("N", (string)dati.Single(d => (string)d.Attribute("CodiceLANLETRA") == "LANLETRA125").Attribute("Valore"));
            // The centre's survey follows the patients.
            Assert.Equal("Survey 9201", (string)xml.Root.Element("LANLETRASurvay").Element("Other"));
            // Indicators: the one active patient has an infarction (myocardial = 100%).
            Assert.Equal("100", header[2]);
        }

        [Fact]
        public void StopEstrazione_TerminaComeAnnullata()
        {
            // The previous run's log is deleted so its "Estrazione annullata" cannot end the wait
            // below early.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogUltimaEstrazioneLANLETRA.txt");
            File.Delete(log);
            using (var cn = new OracleConnection(Db.ConnectionString))
            {
                // The extraction waits on the locked registry, so it is still running when stopped.
                cn.Open();
                // This connection holds the lock until UNLOCK, so the extraction blocks on
                // AnagDati instead of finishing.
                Db.Command(cn, "LOCK TABLES AnagDati WRITE").ExecuteNonQuery();
                Avvia(Dati.Centro, 0);
                Thread.Sleep(500);
                // Half a second later, the extraction must still be blocked and running.
                Assert.Equal(1, Stato().statoProgresso);
                // A second start while it runs starts nothing.
                Avvia(Dati.Centro, 0, "0");
                Assert.Equal("1", Db.Manager().StopEstrazioneLANLETRA("NULLA"));
                // The lock is released only after the stop, so the worker resumes and finds itself
                // cancelled.
                Db.Command(cn, "UNLOCK TABLES").ExecuteNonQuery();
            }

            var sw = Stopwatch.StartNew();
            // The cancellation is known from the log, with a 60-second limit.
            while (!(File.Exists(log) && File.ReadAllText(log).Contains("Estrazione annullata")))
            {
                Assert.True(sw.Elapsed < TimeSpan.FromSeconds(60), "no cancelled extraction in the log");
                Thread.Sleep(100);
            }
            // Gives the worker time to finish after writing the log, before the status must read
            // 0.
            Thread.Sleep(500);
            Assert.Equal(0, Stato().statoProgresso);
            Assert.Contains("Estrazione annullata", File.ReadAllText(log));
            // The cancelled extraction leaves no file in the output folder.
            Assert.False(File.Exists(Path.Combine(Db.Cartella, "TEstrazioneFileLANLETRA.lanletra")));
        }

        [Fact]
        public void Estrazione_FiltriDelPeriodo_EPazientiSenzaDati()
        {
            // With protocol 0, every patient of centre 9201 is a candidate, and only the period
            // rules decide who is written.
            var (header, lunghezza, xml) = Estrai(Dati.Centro, 0);

            // In: the active patient and the one with a single HbA1c (not active, no therapy).
            Assert.NotNull(Paziente(xml, Dati.Attivo));
            XElement soloEsame = Paziente(xml, Dati.SoloEsame);
            Assert.Equal("false", (string)soloEsame.Element("pazienteAttivo"));
            // Only the period's HbA1c is written for this patient, and no therapy rows appear.
            Assert.Equal(new[] { "LANLETRA002" }, soloEsame.Elements("Dati_Numerici").Select(d => (string)d.Attribute("CodiceLANLETRA")));
            // Out: data only before the period, no diabetes type, no data at all.
            Assert.Null(Paziente(xml, Dati.DatiVecchi));
            Assert.Null(Paziente(xml, Dati.SenzaTipoDiabete));
            Assert.Null(Paziente(xml, Dati.SenzaDati));
            // The HbA1c after the period's end stays out.
            Assert.DoesNotContain(Paziente(xml, Dati.Attivo).Elements("Dati_Numerici"), d => (string)d.Attribute("Data") == "2025-03-01");
        }

        [Fact]
        public void Header_SenzaQuestionario_CampoCodiceVuotoELunghezzaAlSuoPosto()
        {
            var (header, lunghezza, xml) = Estrai(Dati.CentroSenzaQuestionario, 0);

            // The field count stays at eight when the centre has no code, so the length still sits
            // at index 5.
            Assert.Equal(8, header.Length);
            Assert.Equal("", header[4]);
            Assert.Equal(lunghezza.ToString(), header[5]);
            Assert.Equal("ver2.8", header[6]);
            Assert.NotNull(Paziente(xml, Dati.AltroCentro));
            Assert.Null(xml.Root.Element("LANLETRASurvay"));
        }

        [Fact]
        public void Estrazione_DopoUnaFallita_RiparteEScriveIlFile()
        {
            Avvia(Dati.CentroInErrore, 0);
            // The supply without a package size makes the extraction end with -1.
            Assert.Equal(-1, FinoAllaFine().statoProgresso);
            // A status read marks the failure as soon as it is logged: let the worker end.
            Thread.Sleep(500);
            // The client stops a failed extraction, which makes the plug-in idle again.
            Assert.Equal("1", Db.Manager().StopEstrazioneLANLETRA("NULLA"));
            // After the stop, the status is 0 again, so the next Estrai is answered "1".
            Assert.Equal(0, Stato().statoProgresso);

            var (header, lunghezza, xml) = Estrai(Dati.CentroSenzaQuestionario, 0);
            Assert.NotNull(Paziente(xml, Dati.AltroCentro));
        }
    }
}
