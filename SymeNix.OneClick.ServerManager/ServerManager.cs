/*
 * Runs a background search over a clinical database for patients who may be enrolled, adds recent
 * measurements, therapy and risk flags to each one, and marks chosen patients with a OneClick
 * protocol. The public entry points take and return Base64-encoded UTF-8 JSON. StartRicerca
 * launches a worker task and returns at once, GetStato polls progress and, once the search has
 * finished, the result list, and Stop cancels a running search. Progress, messages, the
 * cancellation source and the result live in a static nested holder guarded by one lock, so all
 * instances in the process share a single search. When the class is built with an anonymization
 * service address and token, patient names, sex and birth date are fetched from that service over
 * REST, and protocol descriptions are written through it.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization;
using SymeNix.OneClick.ServerManager.ADOModels;
using SymeNix.OneClick.ServerManager.Componenti;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Stato = SymeNix.OneClick.ServerManager.Componenti.Stato;

namespace SymeNix.OneClick.ServerManager
{
    public class ServerManager
    {
        /// <summary>
        /// Set only by the six-argument constructor. When true, the search reads identity fields
        /// from the remote service, and tagging writes protocol descriptions through it, using the
        /// address and token below.
        /// </summary>
        private bool isAnonymization = false;
        private string anonymizationServiceToken = null;
        private string anonymizationServiceAddress = null;

        /// <summary>
        /// Static, so every ServerManager instance in the process sees one search state.
        /// StatusProgresso holds the phase: 0 at start and after Stop, 1 while a search runs, 2
        /// once its result is published and -1 after an error. The code reads and writes these
        /// fields inside lock(StatusLock).
        /// </summary>
        private static class StatusManager
        {
            public static double StatusPercentage = 0;
            public static int StatusProgresso = 0;
            public static int Trovati = 0;
            public static object StatusLock = new object();
            public static string Errore = "";
            public static string Messaggio = "";
            /// <summary>
            /// Replaced by each new search. Stop cancels whichever source is current, while the
            /// worker keeps the token of the source it was started with.
            /// </summary>
            public static CancellationTokenSource TokenSource = new CancellationTokenSource();
            /// <summary>
            /// Filled only when a search completes. GetStato exposes it only while StatusProgresso
            /// is 2.
            /// </summary>
            public static List<AnagraficaOneClick> ListaAnagraficaOneClick = new List<AnagraficaOneClick>();
        }
        /// <summary>
        /// Set by InitConnection. Each operation below opens the connection itself and closes it in
        /// a finally block.
        /// </summary>
        private DbInterface db;
        /// <summary>
        /// Builds the database access object from connStr and tipoDB. The six-argument constructor
        /// runs this one first and then turns on the anonymization path.
        /// </summary>
        public ServerManager(string connStr, int tipoDB, string filePath, string idIstanza)
        {
            InitConnection(connStr, tipoDB);
        }

        public ServerManager(string connStr, int tipoDB, string filePath, string idIstanza, string anonymizationServiceToken, string anonymizationServiceAddress)
            : this(connStr, tipoDB, filePath, idIstanza)
        {
            this.isAnonymization = true;
            this.anonymizationServiceAddress = anonymizationServiceAddress;
            this.anonymizationServiceToken = anonymizationServiceToken;
        }

        /// <summary>
        /// Maps tipoDB 0 to SQL Server and 2 to Oracle. Any other value leaves db at null.
        /// </summary>
        private void InitConnection(string connStr, int tipoDB)
        {
            switch (tipoDB)
            {
                case 0:
                    db = new ADOModels.SqlServer(connStr);
                    break;
                case 2:
                    db = new ADOModels.Oracle(connStr);
                    break;
            }
        }


        #region Stato

        /// <summary>
        /// Restituisce lo stato della process list, il numero di processi lanciati su cluster
        /// e lo stato delle ultime N richieste.
        /// </summary>
        /// <param name="fakeParam">Parametro non utilizzato</param>
        /// <returns>JSON che rappresenta lo stato interno nella sua totalità</returns>
        public string GetStato(string fakeParam)
        {
            Stato stato = GetStatoInternal();

            // Serializes the snapshot from GetStatoInternal and Base64-encodes its UTF-8 bytes,
            // the same envelope every public method of this class returns.
            try
            {
                string jsonString = JsonConvert.SerializeObject(stato);
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));
            }
            catch (JsonSerializationException ex)
            {
                // A serialization failure is rethrown as a plain Exception carrying the original
                // text. Any other failure reports the snapshot's ToString instead.
                throw new Exception("Errore in GetStato: " + ex.ToString());
            }
            catch
            {
                throw new Exception("Errore in GetStato: " + stato.ToString());
            }
        }
        /// <summary>
        /// Riferimento a GetStato
        /// </summary>
        private Stato GetStatoInternal()
        {
            // Copies the shared fields into a fresh Stato under the lock, so a caller gets one
            // consistent snapshot. The patient list is attached only in phase 2; otherwise it
            // keeps whatever a new Stato holds.
            Stato stato = new Stato();

            try
            {
                lock (StatusManager.StatusLock)
                {
                    stato.StatusPercentage = StatusManager.StatusPercentage;
                    stato.StatusProgresso = StatusManager.StatusProgresso;
                    stato.Trovati = StatusManager.Trovati;
                    stato.Messaggio = StatusManager.Messaggio;
                    stato.Errore = StatusManager.Errore;

                    if (StatusManager.StatusProgresso == 2)
                    {
                        stato.ListaAnagraficaOneClick = StatusManager.ListaAnagraficaOneClick;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading marks both the returned snapshot and the shared state as
                // failed (-1). A running worker sees -1 at its next progress update and stops.
                stato.Errore = string.Format("Errore nella lettura dello stato: {0}{1}",
                                        Environment.NewLine,
                                        ex.ToString());
                stato.StatusProgresso = -1;
                lock (StatusManager.StatusLock)
                {
                    StatusManager.StatusProgresso = -1;
                }
            }

            return stato;
        }
        #endregion

        #region Stop
        /// <summary>
        /// permette di interrompere la fase di elaborazione
        /// </summary>
        /// <param name="fakeParam">Parametro non utilizzato</param>
        public string Stop(string fakeParam)
        {
            // Always yields an encoded EsitoOperazione, because StopInternal catches its own
            // errors.
            string jsonString = JsonConvert.SerializeObject(StopInternal());
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));
        }

        /// <summary>
        /// Cancels only when a search is running or has failed (phase 1 or -1). In phase 0 or 2
        /// nothing is touched and IsStopEseguito stays false, yet IsOK is still true. A stop resets
        /// progress, count and phase to 0, so a later GetStato shows an idle state rather than an
        /// error.
        /// </summary>
        private EsitoOperazione StopInternal()
        {
            EsitoOperazione esito = new EsitoOperazione();

            try
            {
                lock (StatusManager.StatusLock)
                {
                    if (StatusManager.StatusProgresso != 0 && StatusManager.StatusProgresso != 2)
                    {
                        StatusManager.TokenSource.Cancel();
                        StatusManager.StatusPercentage = 0;
                        StatusManager.StatusProgresso = 0;
                        StatusManager.Trovati = 0;
                        esito.IsStopEseguito = true;
                    }
                }
                esito.IsOK = true;
            }
            catch (Exception ex)
            {
                // If stopping throws, the shared phase is forced to -1 and the returned result
                // carries the error text.
                esito.Errore = string.Format("Errore nella procedura di stop dell'estrazione: {0}{1}",
                                        Environment.NewLine,
                                        ex.ToString());
                esito.IsOK = false;
                lock (StatusManager.StatusLock)
                {
                    StatusManager.StatusProgresso = -1;
                }
            }

            return esito;
        }
        #endregion


        /// <summary>
        /// Recupero della descrizione del TagOneClick su config
        /// </summary>
        /// <param name="fakeParam">Parametro non utilizzato</param>
        public string GetCampoOneClick(string fakeParam)
        {
            EsitoOperazione esito;

            try
            {
                // GetCampoOneClickInternal already turns database errors into a failed result.
                // This outer catch covers anything that escapes it, such as a failure while
                // closing, so the caller always gets an encoded EsitoOperazione.
                esito = GetCampoOneClickInternal();
            }
            catch (Exception ex)
            {
                esito = new EsitoOperazione() { IsOK = false, Errore = string.Format("Errore nella procedura di recupero del campo TagOneClick:\r\n{0}", ex.ToString()) };
            }

            string jsonString = JsonConvert.SerializeObject(esito);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));
        }

        private EsitoOperazione<AnagCampiDinamici> GetCampoOneClickInternal()
        {
            // Success is marked before the query, so only the catch below sets IsOK to false.
            // Return holds the field definition read by GetCampoProtocollo.
            var esito = new EsitoOperazione<AnagCampiDinamici>();

            try
            {
                esito.IsOK = true;

                db.OpenConnection();
                esito.Return = db.GetCampoProtocollo();

                return esito;
            }
            catch (Exception ex)
            {
                esito.IsOK = false;
                esito.Errore = string.Format("Errore nella procedura di aggiornamento database:\r\n{0}", ex.ToString());
            }
            finally
            {
                db.CloseConnection();
            }

            return esito;
        }





        /// <summary>
        /// Avvia la ricerca dei pazienti arruolabili
        /// </summary>
        /// <param name="parametriBase64"></param>
        /// <returns>Json base64</returns>
        public string StartRicerca(string parametriBase64)
        {
            // The Base64 payload must decode to a JSON object with idCentro, mesi and
            // hba1cThreshold. Bad Base64 or a missing key throws out of this method instead of
            // coming back as an encoded EsitoOperazione.
            var par = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(parametriBase64)));

            var idCentro = par.GetValue("idCentro").ToObject<int>();
            var mesi = par.GetValue("mesi").ToObject<int>();
            var hba1cThreshold = par.GetValue("hba1cThreshold").ToObject<double>();
            return StartRicercaLocal(idCentro, mesi, hba1cThreshold);
        }

        /// <summary>
        /// Avvia la ricerca dei pazienti arruolabili
        /// </summary>
        /// <param name="idCentro">id centro su cui cercare</param>
        /// <param name="mesi">Mesi indietro di ricerca</param>
        /// <returns>Json base64</returns>
        public string StartRicercaLocal(int idCentro, int mesi, double hba1cThreshold)
        {
            // IsOK only reports that the request was accepted. When a search is already running,
            // the call still returns IsOK true without starting another. The outcome of the search
            // itself is read later through GetStato.
            EsitoOperazione esito = new EsitoOperazione();

            try
            {
                lock (StatusManager.StatusLock)
                {
                    // A new search starts only when none is running (status not 1); a start while
                    // one runs leaves that search, and its token source, in place.
                    if (StatusManager.StatusProgresso != 1)
                    {
                        // Phase 1 is set under the same lock as the check, so two concurrent
                        // starts cannot both launch a worker.
                        StatusManager.StatusProgresso = 1;
                        StatusManager.TokenSource = new CancellationTokenSource();
                        var token = StatusManager.TokenSource.Token;
                        // The search runs on a worker task, and this call returns as soon as the
                        // task has been queued. Progress and results are read through GetStato.
                        // The worker keeps its own token, so a Stop still ends it after a later start.
                        Task.Factory.StartNew(() =>
                        {
                            StartRicercaInternal(idCentro, mesi, hba1cThreshold, token);
                        }, token);
                    }
                }

                esito.IsOK = true;
            }
            catch (Exception ex)
            {
                esito.IsOK = false;
                esito.Errore = "Errore nella fase di start nel get dei pazienti Ricerca:" + Environment.NewLine +
                    ex.ToString();
            }

            string jsonString = JsonConvert.SerializeObject(esito);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));
        }




        /// <summary>
        /// Avvia la ricerca dei pazienti arruolabili
        /// </summary>
        /// <param name="idCentro">id centro su cui cercare</param>
        /// <param name="mesi">Mesi indietro di ricerca</param>
        private void StartRicercaInternal(int idCentro, int mesi, double hba1cThreshold, CancellationToken token)
        {
            // Runs on the worker task started by StartRicercaLocal. It loads the candidate
            // patients and keeps those with a prescription in the last mesi months and a recent
            // HbA1c at or above the threshold. For each kept patient it gathers measurements,
            // therapy and risk flags, and at the end it publishes the accepted patients under the
            // lock.
            var esito = new List<AnagraficaOneClick>();
            double hbA1cDelta = 0.001;
            // The threshold is lowered by 0.001 so that values sitting on the limit still pass the
            // >= test below. With a threshold of 6.5 the comparison uses 6.499, so a stored 6.5,
            // or a converted 6.4995, is kept.
            hba1cThreshold = hba1cThreshold - hbA1cDelta;
            try
            {
                // One connection is held for the whole search and closed in the finally block,
                // whatever the outcome.
                db.OpenConnection();

                lock (StatusManager.StatusLock)
                {
                    StatusManager.Messaggio = "Ricerca pazienti in corso";
                }

                List<AnagraficaOneClick> listAna;
                if (isAnonymization)
                {
                    // Enables TLS 1.0, 1.1 and 1.2 for the whole process before the REST calls to
                    // the anonymization service.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    var errore = string.Empty;
                    // An error from the service ends the search in phase -1 with its message,
                    // before any patient is processed. The return inside the lock still runs the
                    // finally block, which closes the connection.
                    listAna = GetListaAnagraficaArruolabiliAnonymInternal(idCentro, out errore);
                    if (!string.IsNullOrEmpty(errore))
                    {
                        lock (StatusManager.StatusLock)
                        {
                            StatusManager.StatusProgresso = -1;
                            StatusManager.Errore = errore;
                            return;
                        }
                    }
                }
                else
                {
                    listAna = db.GetListaAnagraficaArruolabili(idCentro);
                }

                // numAna stays 0 for a null list. The loop is then skipped, and an empty result is
                // published with phase 2.
                int numAna = 0;

                lock (StatusManager.StatusLock)
                {
                    StatusManager.Trovati = 0;
                }

                if (listAna != null)
                {
                    numAna = listAna.Count;
                }

                // Cut-off date for HbA1c: a value older than mesi months before now excludes the
                // patient.
                var dataIndietro = DateTime.Now.AddMonths(-1 * mesi);

                for (int i = 0; i < numAna; i++)
                {
                    // Checked once per patient. A Stop between patients throws
                    // OperationCanceledException, which the catch below swallows, so the phase set
                    // by Stop stays in place.
                    if (token.IsCancellationRequested)
                    {
                        token.ThrowIfCancellationRequested();
                    }

                    // Progress is the share of patients visited, not of those accepted: with 4
                    // candidates it reads 25, 50, 75 and 100. If another path has set phase -1,
                    // the worker quits without publishing.
                    lock (StatusManager.StatusLock)
                    {
                        if (StatusManager.StatusProgresso != -1)
                        {
                            StatusManager.StatusPercentage = ((i + 1) * 100.0) / numAna;
                        }
                        else
                        {
                            return;
                        }
                    }

                    var ana = listAna[i];

                    #region Prescrizioni ultimi 2 mesi e valori esami, altezza e peso
                    //Prescrizioni ultimi n mesi (del paziente)
                    int? idPrescrUltimi2Mesi = db.GetIdPrescrUltimiMesi(ana.IdAna, mesi);

                    // Patients with no prescription in the last mesi months are skipped without
                    // further queries. They count toward the percentage but not toward Trovati.
                    if (idPrescrUltimi2Mesi != null)
                    {
                        #region BMI
                        //Ultimo valore di altezza
                        var rigaAltezza = db.GetUltimaAltezza(ana.IdAna);
                        // A missing height or weight is read as 0, which blocks the BMI
                        // calculation below.
                        double altezza = rigaAltezza == null ? 0 : rigaAltezza.Valore;

                        //Ultimo valore di peso
                        var rigaPeso = db.GetUltimoPeso(ana.IdAna);
                        double peso = rigaPeso == null ? 0 : rigaPeso.Valore;

                        if (altezza > 0 && peso > 0)
                        {
                            // Weight times 10000 over height squared gives kg/m² when height is in
                            // centimetres: 70 and 175 give 700000 / 30625, about 22.9. Without
                            // both values, BMI is left as it came from the list.
                            ana.BMI = (peso * 10000) / (altezza * altezza);
                        }
                        #endregion


                        #region HbA1c
                        var hba1c = db.GetUltimoHbA1c(ana.IdAna);

                        // Only an HbA1c taken on or after the cut-off counts. A null or older
                        // value drops the patient.
                        if (hba1c != null && hba1c.Data >= dataIndietro)
                        {
                            if (hba1c.IdValore == -1651) //idvalore per IFCC, si deve convertire in NGSP
                            {
                                // Linear conversion of the stored value: 48 becomes 48 × 0.0915 +
                                // 2.15 = 6.542.
                                ana.HbA1c = (hba1c.Valore * 0.0915) + 2.15;
                            }
                            else
                            {
                                ana.HbA1c = hba1c.Valore;
                            }

                            if (ana.HbA1c >= hba1cThreshold) //al posto di !>, per escludere tutti i valori tra 6.40 e 6.50 salvati in IFCC
                            {
                                #endregion

                                #region Farmaci e Quantità TerapieOrali

                                // From here on the patient has passed both filters. Every block
                                // that follows runs only for patients who end up in the result.
                                ana.ListaTerapie = new List<string>();

                                // Rows with the same IdFarm become one list entry only when they
                                // are adjacent in the reader, since only the previous id is
                                // remembered.
                                int idFarmPreced = 0;

                                // The four flags record which kinds of insulin type codes appear
                                // across all rows. They are combined after the reader closes to
                                // choose TipoTerapia.
                                bool isBasal = false;
                                bool isBolus = false;
                                bool oral = false;
                                bool infusion = false;
                                //Farmaci ed eventuali dosaggi dell'ultima prescrizione
                                using (var rdr = db.GetListaUltimaTerapiaDiab(ana.IdAna, idPrescrUltimi2Mesi.Value))
                                {
                                    while (rdr.Read())
                                    {
                                        var idFarm = Convert.ToInt32(rdr["IdFarm"]);

                                        // A row without an insulin type or a value still adds its
                                        // drug to the list, but it adds to no total and sets no
                                        // flag.
                                        var idTipoIns = rdr["TipoIns"] == DBNull.Value ? (int?)null : Convert.ToInt32(rdr["TipoIns"]);

                                        var valore = rdr["Valore"] == DBNull.Value ? (double?)null : Convert.ToDouble(rdr["Valore"]);

                                        var posologia = rdr["PosologiaFarmaco"] == DBNull.Value ? string.Empty : rdr["PosologiaFarmaco"].ToString().Trim();
                                        //concateno le terapie con lo stesso id (caso presente con 2 sulfaniluree)
                                        if (idFarm != idFarmPreced)
                                        {
                                            idFarmPreced = idFarm;
                                            ana.ListaTerapie.Add($"{rdr["Farmaco"].ToString().Trim()}{posologia}"); //Farmaco (+ parentesi del dosaggio non in lookup)
                                        }

                                        if (idTipoIns != null && valore != null)
                                        {
                                            if (idTipoIns.Value == 3 || idTipoIns.Value == 4 || idTipoIns.Value == 16 || idTipoIns.Value == 17) //Basali
                                            {
                                                // Basal units are summed across rows rather than
                                                // replaced by the last row.
                                                ana.UnitaTotaleBasale += valore.Value;
                                                isBasal = true;
                                            }
                                            else if (idTipoIns.Value == 1 || idTipoIns.Value == 9 || idTipoIns.Value == 14) //Insuline Orali (comprese premiscelate)
                                            {
                                                isBolus = true;
                                                // Bolus units go to the meal slot given by IdPasto.
                                                // A slot outside 1 to 6 adds the units nowhere,
                                                // although the bolus flag is already set.
                                                switch (Convert.ToInt32(rdr["IdPasto"]))
                                                {
                                                    //I
                                                    case 1:
                                                        ana.Colazione += valore.Value;
                                                        break;
                                                    //T
                                                    case 2:
                                                        ana.Spuntino += valore.Value;
                                                        break;
                                                    //P
                                                    case 3:
                                                        ana.Pranzo += valore.Value;
                                                        break;
                                                    //M
                                                    case 4:
                                                        ana.Merenda += valore.Value;
                                                        break;
                                                    //S
                                                    case 5:
                                                        ana.Cena += valore.Value;
                                                        break;
                                                    //N
                                                    case 6:
                                                        ana.BedTime += valore.Value;
                                                        break;
                                                }
                                            }

                                            //se il farmaco diabetico è un agente orale, viene segnalato così l'uscita
                                            if (idTipoIns.Value > 1000)
                                            {
                                                // Codes above 1000 set the oral flag and any other
                                                // code sets the infusion flag, whichever of the
                                                // branches above matched.
                                                oral = true;
                                            }
                                            else
                                            {
                                                infusion = true;
                                            }
                                        }
                                    }

                                    // The total sums the six meal slots only; basal units stay
                                    // separate in UnitaTotaleBasale.
                                    ana.Totale = ana.Colazione + ana.Spuntino + ana.Pranzo + ana.Merenda + ana.Cena + ana.BedTime;
                                }

                                // Basal with bolus gives Premiscelata, basal alone gives
                                // BasalBolus, and oral codes with no code of 1000 or below give
                                // Orali. Any other mix leaves TipoTerapia as it was.
                                if (isBasal && isBolus)
                                {
                                    ana.TipoTerapia = (int)TipoTerapia.Premiscelata;
                                }
                                else if (isBasal && !isBolus)
                                {
                                    ana.TipoTerapia = (int)TipoTerapia.BasalBolus;
                                }
                                else if (oral && !infusion)
                                {
                                    ana.TipoTerapia = (int)TipoTerapia.Orali;
                                }
                                #endregion

                                #region Fumo

                                ana.Fumatore = db.GetUltimoValoreFumatore(ana.IdAna);


                                #endregion

                                #region Ipertensione
                                // Defaults to No. It becomes Sì when a hypertension drug is found
                                // in a prescription from the last 24 months, when the systolic
                                // value returned for that period is above 140, or when the
                                // diastolic value is above 90. Readings of exactly 140 or 90 do
                                // not count.
                                ana.IpertensioneDescrizione = "No";
                                ana.PAS = db.GetUltimoValorePAS(ana.IdAna, DateTime.Now.AddMonths(-24));
                                ana.PAD = db.GetUltimoValorePAD(ana.IdAna, DateTime.Now.AddMonths(-24));



                                // The variable is reused for the 24-month lookup, and this value
                                // also drives the dyslipidaemia drug check below.
                                idPrescrUltimi2Mesi = db.GetIdPrescrUltimiMesi(ana.IdAna, 24);//diversa perchè cerchiamo in 24 mesi

                                //controllo le prescrizioni negli ultimi due anni
                                int? farmIpertensione = null;

                                if (idPrescrUltimi2Mesi != null)
                                {
                                    farmIpertensione = db.GetFarmacoIpertensione(ana.IdAna, idPrescrUltimi2Mesi.Value);
                                }

                                if (farmIpertensione != null)
                                {
                                    ana.IpertensioneDescrizione = "Sì";
                                }
                                else if (ana.PAS != null && ana.PAS.Valore > 140) //prescrizione diretta
                                {
                                    ana.IpertensioneDescrizione = "Sì";
                                }
                                else if (ana.PAD != null && ana.PAD.Valore > 90) //prescrizione diretta
                                {
                                    ana.IpertensioneDescrizione = "Sì";
                                }
                                #endregion

                                #region Dislipidemia

                                // Follows the hypertension pattern: a drug from the 24-month
                                // prescription, or either LDL value above 130, sets Sì, while
                                // exactly 130 does not. HDL, total cholesterol and triglycerides
                                // are fetched without a date limit and only stored.
                                ana.DislipidemiaDescrizione = "No";

                                //controllo gli esami negli ultimi 2 anni
                                ana.ColesteroloLDL = db.GetUltimoValoreEsame(ana.IdAna, -185, DateTime.Now.AddMonths(-24));
                                ana.ColesteroloLDLCalc = db.GetUltimoValoreEsame(ana.IdAna, -1347, DateTime.Now.AddMonths(-24));

                                //controllo le prescrizioni negli ultimi due anni
                                int? farmDislipidemia = null;

                                if (idPrescrUltimi2Mesi != null)
                                {
                                    farmDislipidemia = db.GetFarmacoDislipidemia(ana.IdAna, idPrescrUltimi2Mesi.Value);
                                }

                                if (farmDislipidemia != null)
                                {
                                    ana.DislipidemiaDescrizione = "Sì";
                                }
                                else if (ana.ColesteroloLDL != null && ana.ColesteroloLDL.Valore > 130) //prescrizione diretta
                                {
                                    ana.DislipidemiaDescrizione = "Sì";
                                }
                                else if (ana.ColesteroloLDLCalc != null && ana.ColesteroloLDLCalc.Valore > 130) //Calcolato
                                {
                                    ana.DislipidemiaDescrizione = "Sì";
                                }

                                ana.ColesteroloHDL = db.GetUltimoValoreEsame(ana.IdAna, -184);

                                ana.ColesteroloTotale = db.GetUltimoValoreEsame(ana.IdAna, -183);

                                ana.Trigliceridi = db.GetUltimoValoreEsame(ana.IdAna, -5059);
                                #endregion

                                #region eGFR
                                // Creatinine and eGFR are stored when present, and eGFR_CKDEPI
                                // then takes whichever is more recent. A reported eGFR wins when
                                // it is at least as new as the creatinine, or when there is no
                                // creatinine. A newer creatinine is turned into an estimate by
                                // ClearanceCreatinina and dated with the creatinine.
                                var valCreatinina = db.GetUltimoValoreCreatinina(ana.IdAna);

                                if (valCreatinina != null)
                                {
                                    ana.Creatinina = valCreatinina;
                                }
                                var valeGFR = db.GetUltimoValoreeGFR(ana.IdAna);
                                if (valeGFR != null)
                                {
                                    ana.eGFR = valeGFR;
                                }

                                if (valeGFR != null && (valCreatinina == null || valeGFR.Data >= valCreatinina.Data))
                                {
                                    ana.eGFR_CKDEPI = new ValoriNumDati() { Valore = valeGFR.Valore, Data = valeGFR.Data };
                                }
                                else if (valCreatinina != null && (valeGFR == null || valeGFR.Data < valCreatinina.Data))
                                {
                                    // When no estimate can be made, because the birth date is
                                    // missing or not before the exam, the value becomes 0 while
                                    // the date is still set.
                                    ana.eGFR_CKDEPI = new ValoriNumDati { Valore = ClearanceCreatinina(ana.DDN, ana.Sesso, valCreatinina.Valore, valCreatinina.Data) ?? 0, Data = valCreatinina.Data };
                                }
                                #endregion

                                #region ASCVD
                                // Both checks are yes/no lookups turned into Sì or No for display.
                                bool checkASCVD = db.CheckASCVD(ana.IdAna);
                                ana.ASCVDDescrizione = checkASCVD ? "Sì" : "No";

                                bool checkEventiCardioCerebroVascolari = db.CheckEventiCardioCerebroVascolari(ana.IdAna);
                                ana.EventiDescrizione = checkEventiCardioCerebroVascolari ? "Sì" : "No";
                                #endregion

                                // Only here does the patient join the result and Trovati grow.
                                // Trovati therefore counts accepted patients, while the percentage
                                // counts visited ones.
                                esito.Add(ana);

                                lock (StatusManager.StatusLock)
                                {
                                    StatusManager.Trovati++;
                                }
                            }
                        }
                    }



                    #endregion
                }

                // The list is published together with status 2 under one lock. GetStato only
                // returns the list when the status is 2, so a reader never sees a half-filled
                // list. A search stopped meanwhile publishes nothing.
                lock (StatusManager.StatusLock)
                {
                    // The throw happens inside the lock and exits through the empty
                    // OperationCanceledException catch, leaving the phase 0 that Stop set.
                    token.ThrowIfCancellationRequested();
                    StatusManager.ListaAnagraficaOneClick = esito;
                    StatusManager.StatusProgresso = 2;
                }
            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                // Any other failure, including a database error for a single patient, ends the
                // whole search in phase -1 with the full exception text. Results gathered so far
                // are not published.
                lock (StatusManager.StatusLock)
                {
                    StatusManager.StatusProgresso = -1;
                    StatusManager.Errore = "Errore in StartRicercaInternal: " + Environment.NewLine +
                            ex.ToString();
                }
            }
            finally
            {
                // The token source is disposed only after a successful publish. After a Stop or an
                // error it is left for the next start to replace.
                lock (StatusManager.StatusLock)
                {
                    if (StatusManager.StatusProgresso == 2)
                    {
                        StatusManager.TokenSource.Dispose();
                    }
                }
                db.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the candidate list from the database, then asks the anonymization service for name,
        /// sex and birth date in pages of 5000 ids. With 12345 candidates there are 2 full pages,
        /// covering positions 0 to 9999, and a last page of 2345 starting at 10000. Each returned
        /// record's Indice is its position within its page, so adding the page offset finds the
        /// candidate to fill.
        /// </summary>
        private List<AnagraficaOneClick> GetListaAnagraficaArruolabiliAnonymInternal(int idCentro, out string errore)
        {
            errore = "";
            List<int> listaIdAna = null;
            List<AnagraficaOneClick> listaAna = null;
            List<AnagraficaDinamica> listaDatiAna = new List<AnagraficaDinamica>();
            listaAna = db.GetListaAnagraficaArruolabiliAnonym(idCentro);

            if (listaAna != null && listaAna.Count > 0)
            {
                int anaPageSize = 5000;
                int anaPageNumber = listaAna.Count / anaPageSize;
                int remainingAnaAmount = listaAna.Count % anaPageSize;
                for (int j = 0; j < anaPageNumber; j++)
                {
                    listaIdAna = new List<int>();
                    for (int i = anaPageSize * j; i < anaPageSize * (j + 1); i++)
                    {
                        listaIdAna.Add(listaAna[i].IdAna);
                    }
                    // A null page result copies nothing. The caller treats a non-empty errore as a
                    // failure of the whole search.
                    listaDatiAna = GetDatiAnagraficiAnonym(listaIdAna, out errore);
                    if (listaDatiAna != null)
                    {
                        int currentIndex = 0;
                        AnagraficaDinamica currentAna = null;
                        for (int i = 0; i < listaDatiAna.Count; i++)
                        {
                            currentAna = listaDatiAna[i];
                            currentIndex = currentAna.Indice.Value + (anaPageSize * j);
                            CopyAnagDatiFieldValues(currentAna, listaAna[currentIndex]);
                        }
                    }
                    listaIdAna.Clear();
                }

                if (remainingAnaAmount > 0)
                {
                    listaIdAna = new List<int>();
                    for (int i = anaPageSize * anaPageNumber; i < (anaPageSize * anaPageNumber) + remainingAnaAmount; i++)
                    {
                        listaIdAna.Add(listaAna[i].IdAna);
                    }
                    listaDatiAna = GetDatiAnagraficiAnonym(listaIdAna, out errore);
                    if (listaDatiAna != null)
                    {
                        int currentIndex = 0;
                        AnagraficaDinamica currentAna = null;
                        for (int i = 0; i < listaDatiAna.Count; i++)
                        {
                            currentAna = listaDatiAna[i];
                            currentIndex = currentAna.Indice.Value + (anaPageSize * anaPageNumber);
                            CopyAnagDatiFieldValues(currentAna, listaAna[currentIndex]);
                        }
                    }
                }

                // At the end, any candidate whose Indice is null is removed from the list that is
                // returned.
                listaAna.RemoveAll(p => p.Indice == null);
            }

            return listaAna;
        }

        /// <summary>
        /// Posts one request to AnagraficaAnonym/GetListaPazienti with the local field settings and
        /// the given ids, asking for the six identity fields. A Faulted status returns null, with
        /// the status message followed by each non-blank exception message on its own line. On
        /// success, each patient's JSON is deserialized into the type ModelGenerator builds from
        /// the field settings. If no patients are found, the method returns null with an empty
        /// errore.
        /// </summary>
        private List<AnagraficaDinamica> GetDatiAnagraficiAnonym(List<int> listaIdAna, out string errore)
        {
            errore = "";
            ServiceResult<OutputRicercaPazienti> result = null;
            List<ImpostazioniAnagrafica> campiAnagrafici = null;
            InputRicercaPazienti inputRicerca = null;
            List<AnagraficaDinamica> listaPazienti = null;
            ModelGenerator mg = null;

            List<string> fieldList = new List<string>()
                            {
                                "Cognome",
                                "Nome",
                                "Sesso",
                                "DDN",
                                "IdAna",
                                "IdCentro"
                            };
            try
            {
                inputRicerca = new InputRicercaPazienti()
                {
                    CercaInCartelleChiuse = OptionsCercaInCartelleChiuse.Tutte
                };
                campiAnagrafici = db.GetImpostazioniAnagrafica();

                inputRicerca.CampiDaLeggere = fieldList;

                var client = new RestManager(this.anonymizationServiceAddress);

                JObject requestObj = JObject.FromObject(new
                {
                    Request = new WebAPIRequest(this.anonymizationServiceToken)
                    {
                        CampiAnagrafica = campiAnagrafici,
                        FieldsToSelect = campiAnagrafici,
                        InputRicerca = inputRicerca,
                        ListaIdAna = listaIdAna
                    }
                });

                result = client.ExecuteRequest<JObject, ServiceResult<OutputRicercaPazienti>>("AnagraficaAnonym", "GetListaPazienti", requestObj, "POST");

                if (result.Status == Status.Faulted)
                {

                    errore = result.StatusMessage;

                    if (result.ThrownException != null && result.ThrownException.Messages != null)
                    {
                        for (int i = 0; i < result.ThrownException.Messages.Count; i++)
                        {
                            if (!string.IsNullOrWhiteSpace(result.ThrownException.Messages[i]))
                            {
                                errore += Environment.NewLine + result.ThrownException.Messages[i];
                            }
                        }
                    }

                    return listaPazienti;
                }

                if (result.Result != null && result.Result.NumeroPazientiTrovati > 0)
                {
                    mg = new ModelGenerator("Anagrafica", campiAnagrafici);
                    if (listaIdAna != null && listaIdAna.Count > 0)
                    {
                        // Indice is added to the resolver's fields only when ids were sent, so the
                        // caller can map each record back to its position in the page.
                        fieldList.Add("Indice");
                    }
                    AnagraficaContractResolver cResolver = new AnagraficaContractResolver(fieldList);
                    JsonSerializerSettings settings = new JsonSerializerSettings();

                    settings.ContractResolver = cResolver;

                    listaPazienti = result.Result.PazientiJson.Select(ana =>
                    {
                        AnagraficaDinamica currentAna = (AnagraficaDinamica)JsonConvert.DeserializeObject(ana, mg.ClassType, settings);
                        return currentAna;
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes a tagged error message and a null return.
                errore = "[GetDatiAnagraficiAnonym]" + Environment.NewLine + ex.ToString();
            }

            return listaPazienti;
        }

        /// <summary>
        /// Copies Indice and the identity fields from the service record onto the candidate. The
        /// candidate's IdAna and clinical data are left alone.
        /// </summary>
        private void CopyAnagDatiFieldValues(AnagraficaBase source, AnagraficaOneClick dest)
        {
            dest.Indice = source.Indice;
            dest.Cognome = source.Cognome;
            dest.Nome = source.Nome;
            dest.Sesso = source.Sesso;
            dest.DDN = source.DDN;
        }

        #region ApplicaTag

        /// <summary>
        /// Applica il tag ai pazienti scelti
        /// </summary>
        /// <param name="parametriBase64">Json base64 con lista, idLogin e idCentro</param>
        /// <returns></returns>
        public string ApplicaTag(string parametriBase64)
        {
            // Same envelope as StartRicerca, carrying lista, idLogin and idCentro. Decoding errors
            // or a missing key throw here, outside the try, while errors during tagging come back
            // as a failed EsitoOperazione.
            var par = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(parametriBase64)));
            var listaIdAna = par.GetValue("lista").ToObject<List<int>>();
            var idLogin = par.GetValue("idLogin").ToObject<int>();
            var idCentro = par.GetValue("idCentro").ToObject<int>();

            EsitoOperazione esito;

            try
            {
                esito = ApplicaTagInternal(listaIdAna, idLogin, idCentro);
            }
            catch (Exception ex)
            {
                esito = new EsitoOperazione { IsOK = false, Errore = string.Format("Errore nella procedura di associazione del tag:\r\n{0}", ex.ToString()) };
            }
            string jsonString = JsonConvert.SerializeObject(esito);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));

        }

        /// <summary>
        /// Applica il tag ai pazienti scelti
        /// </summary>
        /// <param name="listaIdAna">Lista degli idAna dei pazienti su cui applicare il tag</param>
        /// <param name="idLogin">Id login utente</param>
        /// <returns></returns>
        public string ApplicaTagLocal(List<int> listaIdAna, int idLogin, int idCentro)
        {
            EsitoOperazione esito = new EsitoOperazione();

            try
            {
                // Same flow as ApplicaTag, for callers that already hold the decoded values.
                esito = ApplicaTagInternal(listaIdAna, idLogin, idCentro);
            }
            catch (Exception ex)
            {
                esito.IsOK = false;
                esito.Errore = string.Format("Errore nella procedura di associazione del tag:\r\n{0}", ex.ToString());
            }
            string jsonString = JsonConvert.SerializeObject(esito);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));

        }

        /// <summary>
        /// Applica il tag ai pazienti scelti
        /// </summary>
        /// <param name="listaIdAna">Lista degli idAna dei pazienti su cui applicare il tag</param>
        /// <param name="idLogin">Id login utente</param>
        /// <returns></returns>
        private EsitoOperazione ApplicaTagInternal(List<int> listaIdAna, int idLogin, int idCentro)
        {
            // Runs inside one database transaction. It finds or creates the protocol with code
            // 0001, collects the patients who hold it and runs the annulment step. It then
            // rewrites those patients' descriptions and gives each selected patient the protocol.
            // Any exception rolls back and reports its text, and a failed remote update rolls back
            // and returns at once.
            var esito = new EsitoOperazione();

            try
            {
                db.OpenConnection();
                db.BeginTransaction();

                int idProtocollo = db.GetIdProtocolloOneClick("0001");

                // A 0 from the lookup means no protocol with that code exists yet, so one is
                // created inside the same transaction.
                if (idProtocollo == 0)
                {
                    AnagProtocolli protocolli = new AnagProtocolli
                    {
                        CodiceSYMENIX = "0001",
                        Descrizione = "OneClick",
                        Visibile = 1,
                        IdLoginInput = idLogin
                    };

                    idProtocollo = db.CreaProtocolloOneClick(protocolli);
                }

                // Holders are collected before the annulment step, so the loop below still knows
                // whose descriptions to rewrite.
                var idPazientiConProtocollo = GetPazientiConProtocolloOneClick(idProtocollo);

                //annullamento protocollo OneClick
                db.AnnullaProtocolloOneClick(idProtocollo);



                List<string> descrizioneProtocolli;
                string newProtocolliDesc;
                ServiceResult<EsitoDbField> updateResult;



                foreach (int idAna in idPazientiConProtocollo)
                {
                    // Each holder's description is rebuilt from the protocols that
                    // GetDescrizioneProtocolliAttivi returns after the annulment step, joined with
                    // a comma and a space.
                    descrizioneProtocolli = GetDescrizioneProtocolliAttivi(idAna);

                    newProtocolliDesc = string.Join(", ", descrizioneProtocolli.ToArray());

                    // In anonymization mode the description goes through the service one patient
                    // at a time. A non-OK status rolls back the database transaction and returns
                    // the service message.
                    if (isAnonymization)
                    {
                        updateResult = ApplicaProtocolloAnonym(newProtocolliDesc, new List<object> { idAna });
                        if (updateResult.Status == Status.OK)
                        {
                            continue;
                        }
                        else
                        {
                            db.RollbackTransaction();
                            esito.IsOK = false;
                            esito.Errore = $"Errore nella procedura di associazione del protocollo:\r\n{updateResult.StatusMessage}\r\n{updateResult.ThrownException}";
                            return esito;
                        }
                    }
                    else
                    {
                        db.AggiornaProtocolliDesc(idAna, newProtocolliDesc, idLogin);
                    }
                }




                foreach (int idAna in listaIdAna)
                {
                    descrizioneProtocolli = GetDescrizioneProtocolliAttivi(idAna);

                    string decrizioneProtocollo;

                    // The new description puts OneClick first: active protocols A and B give
                    // "OneClick, A, B", and no active protocols give just "OneClick".
                    if (descrizioneProtocolli.Count > 0)
                    {
                        decrizioneProtocollo = $"OneClick, {string.Join(", ", descrizioneProtocolli.ToArray())}";
                    }
                    else
                    {
                        decrizioneProtocollo = $"OneClick";
                    }

                    if (isAnonymization)
                    {
                        updateResult = ApplicaProtocolloAnonym(decrizioneProtocollo, new List<object> { idAna });
                        if (updateResult.Status != Status.OK)
                        {
                            db.RollbackTransaction();
                            esito.IsOK = false;
                            esito.Errore = $"Errore nella procedura di associazione del protocollo:\r\n{updateResult.StatusMessage}\r\n{updateResult.ThrownException}";
                            return esito;
                        }
                    }
                    else
                    {
                        db.AggiornaProtocolliDesc(idAna, decrizioneProtocollo, idLogin);
                    }

                    // Links the patient to the protocol with a start time of now, tagged with the
                    // login and the centre.
                    AnagProtocolliDati datiProtocollo = new AnagProtocolliDati
                    {
                        IdAna = idAna,
                        IdProtocollo = idProtocollo,
                        DataInizio = DateTime.Now,
                        IdLoginInput = idLogin,
                        IdCentro = idCentro
                    };

                    db.InserisciAnagProtocolliDati(datiProtocollo);
                }

                esito.IsOK = true;
                db.CommitTransaction();
            }
            catch (Exception ex)
            {
                db.RollbackTransaction();
                esito.IsOK = false;
                esito.Errore = String.Format("Errore nella procedura di associazione del tag:\r\n{0}", ex.ToString());
            }
            finally
            {
                db.CloseConnection();
            }

            return esito;
        }

        /// <summary>
        /// Restituisce tutti i pazienti che possiedono il protocollo OneClick
        /// </summary>
        private List<int> GetPazientiConProtocolloOneClick(int idProtocollo)
        {
            // Reads IdAna from every row the reader returns; no rows give an empty list. The
            // reader is disposed when the block ends.
            List<int> idAna = new List<int>();
            using (var rdr = db.GetPazientiConProtocolloOneClick(idProtocollo))
            {
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        idAna.Add(Convert.ToInt32(rdr["IdAna"]));
                    }
                }
            }
            return idAna;
        }

        /// <summary>
        /// Restituisce la descrizione dei protocolli attivi di un paziente
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        private List<string> GetDescrizioneProtocolliAttivi(int idAna)
        {
            // Collects the trimmed Descrizione of each row in reader order, and that order sets
            // the order of the joined description.
            List<string> descProtocolli = new List<string>();
            using (var rdr = db.GetDescrizioneProtocolliAttivi(idAna))
            {
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        descProtocolli.Add(rdr["Descrizione"].ToString().Trim());
                    }
                }
            }
            return descProtocolli;
        }

        /// <summary>
        /// Builds one update of the ProtocolliDesc field, flagged as encrypted, with a filter that
        /// IdAna equals the given values. It posts the update to
        /// AnagraficaAnonym/AggiornaDatiPaziente and returns the service's result unchanged, so the
        /// caller can check Status.
        /// </summary>
        private ServiceResult<EsitoDbField> ApplicaProtocolloAnonym(string protocolliDescNewValue, List<object> listaIdAna)
        {
            DbField field = new DbField()
            {
                FieldName = "ProtocolliDesc",
                Type = "varchar",
                Size = 255,
                Value = protocolliDescNewValue,
                Criptato = true
            };
            List<DbFieldFilter> filters = new List<DbFieldFilter>()
            {
                new DbFieldFilter()
                {
                    FieldName = "IdAna",
                    Type = "int",
                    TipoCondizione = TipoCondizione.Uguale,
                    Values = listaIdAna
                }
            };

            var client = new RestManager(this.anonymizationServiceAddress);

            var updateObj = new WebAPIRequestAggiornaDati(this.anonymizationServiceToken)
            {
                DbField = field,
                Filters = filters
            };

            ServiceResult<EsitoDbField> response = client.ExecuteRequest<WebAPIRequestAggiornaDati, ServiceResult<EsitoDbField>>("AnagraficaAnonym",
                                                "AggiornaDatiPaziente", updateObj, "POST");

            return response;
        }
        #endregion

        #region Funzioni di calcolo (Clearance, CKD-EPI, Età)

        private double? ClearanceCreatinina(DateTime? DDN, string sesso, double Creatininina, DateTime dataCreatinina)
        {
            // Returns null without a birth date, or when the birth date is not before the exam.
            // Any sex value other than "M", null included, takes the second branch. Worked case: a
            // 60-year-old man with creatinine 1.2 uses exponent -1.209, giving 141 ×
            // (1.2/0.9)^-1.209 × 0.993^60 ≈ 141 × 0.706 × 0.656 ≈ 65.3.
            double? potClearance = null;
            if (DDN == null || DDN.Value >= dataCreatinina)
            {
                return null;
            }

            try
            {
                int Età = CalcolaEta(DDN.Value, dataCreatinina);
                //Formula attuale CKD-EPI (migliore stima del GFR)(http://www.fresenius-medical-care.it/it/nefrologia/valutazione-funzionalita-renale.html)
                if (sesso == "M")
                {
                    if (Creatininina < 0.9)
                    {
                        potClearance = 141 * Math.Pow(Creatininina / 0.9, -0.411) * Math.Pow(0.993, Età);
                    }
                    else
                    {
                        potClearance = 141 * Math.Pow(Creatininina / 0.9, -1.209) * Math.Pow(0.993, Età);
                    }
                }
                else
                {
                    //è anche fattore etnico
                    if (Creatininina < 0.7)
                    {
                        potClearance = 144 * Math.Pow(Creatininina / 0.7, -0.329) * Math.Pow(0.993, Età);
                    }
                    else
                    {
                        potClearance = 144 * Math.Pow(Creatininina / 0.7, -1.209) * Math.Pow(0.993, Età);
                    }
                }
            }
            catch (Exception)
            {
                potClearance = null;
            }

            return potClearance;
        }

        /// <summary>
        /// Counts whole years between the birth date and the exam date. The year difference drops
        /// by one when the birthday has not yet come in the exam year, so a birth in June and an
        /// exam in March sixty years later give 59.
        /// </summary>
        private int CalcolaEta(DateTime DDN, DateTime DataEsame)
        {
            int anni;

            DateTime data = DataEsame.Date;

            // aggiusta l'età del compleanno se non è già stato raggiunto nell'anno
            anni = data.Year - DDN.Year;
            if (DDN > data.AddYears(-anni)) anni--;

            return anni;
        }
        #endregion
    }
}
