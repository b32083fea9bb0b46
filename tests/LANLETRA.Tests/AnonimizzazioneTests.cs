using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server;
using Xunit;

namespace LANLETRA.Tests
{
    /// <summary>
    /// The anonymised extraction: the registry fields come from the anonymisation service
    /// (AnagraficaAnonym/GetListaPazienti), played here by an HttpListener that answers with the fields
    /// asked for in CampiDaLeggere, one call per patient (BatchSize 1 in App.config).
    /// </summary>
    public class AnonimizzazioneTests
    {
        public AnonimizzazioneTests()
        {
            Dati.Prepara();
        }

        [Fact]
        public void Anonimizzata_IndiceChiestoGiaAlPrimoGruppo()
        {
            // Binding to port 0 picks a free port, which is released so the HttpListener can take
            // it.
            var listenerPort = new TcpListener(IPAddress.Loopback, 0);
            listenerPort.Start();
            int port = ((IPEndPoint)listenerPort.LocalEndpoint).Port;
            listenerPort.Stop();

            var campiChiesti = new List<List<string>>();
            var servizio = new HttpListener();
            servizio.Prefixes.Add("http://127.0.0.1:" + port + "/");
            servizio.Start();
            // The task serves requests until servizio.Stop in the finally block makes GetContext
            // throw, which ends it.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = servizio.GetContext(); } catch { return; }
                    JObject request = (JObject)JObject.Parse(new StreamReader(ctx.Request.InputStream).ReadToEnd())["request"];
                    List<string> campi = request["InputRicerca"]["CampiDaLeggere"].ToObject<List<string>>();
                    // The list is locked because this task fills it while the test thread reads
                    // it.
                    lock (campiChiesti) campiChiesti.Add(campi);
                    // Indice is each patient's position in ListaIdAna, taken from the index that
                    // Select passes in.
                    var pazienti = request["ListaIdAna"].ToObject<List<int>>().Select((id, i) =>
                    {
                        var p = new JObject { ["DDN"] = new DateTime(1941, 1, 1), ["Sesso"] = "F" };
                        if (campi.Contains("Indice"))
                            p["Indice"] = i;
                        return p.ToString();
                    }).ToList();
                    // The answer has a Status of 0 and a Result whose PazientiJson holds each
                    // patient as a separate JSON string, with the count beside it.
                    byte[] risposta = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Result = new { PazientiJson = pazienti, NumeroPazientiTrovati = pazienti.Count }, Status = 0 }));
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(risposta, 0, risposta.Length);
                    ctx.Response.Close();
                }
            });

            try
            {
                var manager = new ManagerServer(Db.ConnectionString, 2, Db.Cartella, "T", "TOKEN", "http://127.0.0.1:" + port);
                // The parameters go in as Base64 of UTF-8 JSON. The test expects the start call to
                // return "1" and then waits with FinoAllaFine until the state is 2.
                string avvio = manager.StartEstrazioneLANLETRA(Convert.ToBase64String(Encoding.UTF8.GetBytes(JObject.FromObject(new
                {
                    startDate = Dati.Da, endDate = Dati.A, centerId = Dati.Centro, protocolId = 0, datacovid = (DateTime?)null
                }).ToString())));
                Assert.Equal("1", avvio);
                var stato = LANLETRATests.FinoAllaFine();
                Assert.True(stato.statoProgresso == 2, "state " + stato.statoProgresso);

                // One call per patient of the centre, each asking for Indice.
                Assert.Equal(3, campiChiesti.Count);
                // Every call must ask for Indice, the first one included.
                Assert.All(campiChiesti, c => Assert.Contains("Indice", c));
                string path = Db.Manager().GetFileLANLETRA(Dati.Centro).Result;
                byte[] file = File.ReadAllBytes(path);
                // The first 1048576 bytes of the file are skipped and the rest is read as gzip;
                // the XML inside holds one Dati_Anagrafici element per patient.
                using (var gz = new System.IO.Compression.GZipStream(new MemoryStream(file, 1048576, file.Length - 1048576), System.IO.Compression.CompressionMode.Decompress))
                {
                    var pazienti = System.Xml.Linq.XDocument.Load(gz).Root.Elements("Dati_Anagrafici").ToList();
                    Assert.Equal(2, pazienti.Count);
                    Assert.All(pazienti, p => Assert.Equal("1941-01-01", (string)p.Attribute("AMDA004")));
                    Assert.All(pazienti, p => Assert.Equal("F", (string)p.Attribute("AMDA005")));
                }
            }
            finally
            {
                servizio.Stop();
            }
        }
    }
}
