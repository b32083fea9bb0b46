/*
 * Updates a client's drug tables on SQL Server or Oracle from a bundled Access database,
 * DbFarmaci.mdb, and reports progress either through events (Local mode) or through shared static
 * state that remote callers poll. StartAggiornamento decodes Base64 JSON parameters, marks the
 * shared status as running under a lock and launches StartAggiornamentoInternal on a background
 * task. That method checks the installation whitelist, the schema, one-time data repairs and the
 * Access file's integrity, then walks an ordered list of steps, each in its own transaction.
 * StopAggiornamento cancels the shared token, GetStatoAggiornamento drains progress and messages,
 * and every public entry point answers with Base64-encoded JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    /// <summary>
    /// Each instance holds its own pair of connections, but all run status lives in the static
    /// nested AggiornamentoManager. Every instance in the process therefore shares one running
    /// update, one cancellation token source, one message queue and one status value, and the lock
    /// on StatusLock is what keeps a start, a stop and a status read from interleaving.
    /// </summary>
    public class ServerManager
    {
        /// <summary>
        /// Client database behind IServerManagerDb. InitConnection sets it to the SQL Server
        /// provider for tipoDb 0 or to the Oracle provider for tipoDb 2; any other value leaves it
        /// null. It is opened at the start of each run and closed in that run's finally block, and
        /// each public read method opens and closes it around its own query.
        /// </summary>
        private IServerManagerDb dbInterface;
        /// <summary>
        /// Reader over the Access source database, created anew at the start of each
        /// StartAggiornamentoInternal run. It is closed once by CheckValiditaDbFarmaciInternal so
        /// the file can be hashed, reopened by CheckPreAggiornamentoInternal, and closed again in
        /// the run's finally block.
        /// </summary>
        private AccessDataProvider dbFarmaci;
        /// <summary>
        /// impostazioni utilizzate per la serializzazione di oggetti json
        /// </summary>
        private JsonSerializerSettings jsonSettings;
        /// <summary>
        /// impostazioni utilizzata per la formattazione di oggetti json su file di log
        /// </summary>
        private Formatting jsonFormatting = Formatting.Indented;
        /// <summary>
        /// tipo del database 0 - SqlServer, 2 - Oracle)
        /// </summary>
        private int tipoDb;

        /// <summary>
        /// Login id stamped on every FarmaciAggLog row that ScriviLog writes. It is assigned only
        /// after the whitelist, schema checks and one-time repairs have run, so on a fresh instance
        /// the log rows written before that point carry 0.
        /// </summary>
        private int m_IdLogin;

        /// <summary>
        /// Set once per run from CheckModuloDema. It decides whether step 08 is appended to the
        /// step list, and GetFarmaco passes it to its query and reads CodGruppoEquivalenza only
        /// when it is true.
        /// </summary>
        private bool demaAttivo;

        /// <summary>
        /// Base, ordered list of steps that the switch in StartAggiornamentoInternal runs. Entries
        /// are either table names or short codes that the switch maps to a method: 01 rebuilds
        /// FarmaciNote2, 02 flags insulins out of trade, 04 fills ATC codes for active-ingredient
        /// drugs. Order matters, because ATC codes, companies, notes and active ingredients are
        /// loaded before Farmaci, and Farmaci before the diabetes tables. Each run copies this list
        /// before appending the optional steps, so the field itself never grows.
        /// </summary>
        private readonly List<string> tabelleDaAggiornare = new List<string>() {
            "FarmaciATC", 
            "FarmaciDitte",
            "FarmaciNote", 
            "FarmaciPA", 
            "Farmaci", 
            "FarmaciDiabete", 
            "FarmaciDiabeteTipi", 
            "PresidiDiabete", 
            "01", 
            "02", 
            "04",
            "PA_ATC"
        };

        /// <summary>
        /// Imposta se l'oggetto viene utilizzato come servizio remoto o locale.
        /// Nel caso di servizio remoto le notifiche di errore verranno inviate al client
        /// utilizzando lo stato di progesso dell'aggiornamento.
        /// </summary>
        public bool Local { get; set; }

        /// <summary>
        /// Notifica al codice esterno l'invio di un msg di tipo info.
        /// </summary>
        public event Action<object, string> NotificaMessaggio;

        /// <summary>
        /// Se assegnato, lancia l'evento di notifica messaggio info.
        /// </summary>
        /// <param name="msg"></param>
        protected virtual void OnNotificaMessaggio(string msg)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot turn into a NullReferenceException; every
            // On... raiser in this class follows the same pattern.
            Action<object, string> handler = NotificaMessaggio;
            if (handler != null)
            {
                handler(this, msg);
            }
        }

        /// <summary>
        /// Notifica al codice esterno la presenza di un errore.
        /// </summary>
        public event Action<object, string> NotificaErrore;

        /// <summary>
        /// Se assegnato, lancia l'evento di notifica errore.
        /// </summary>
        /// <param name="msg"></param>
        protected virtual void OnNotificaErrore(string msg)
        {
            Action<object, string> handler = NotificaErrore;
            if (handler != null)
            {
                handler(this, msg);
            }
        }

        /// <summary>
        /// Notifica al codice esterno lo stato di progresso dell'aggiornamento.
        /// </summary>
        public event Action<object, StatusProgresso> NotificaStatusProgresso;

        /// <summary>
        /// Se assegnato, lancia l'evento di notifica dello stato di progresso.
        /// </summary>
        /// <param name="status"></param>
        protected virtual void OnNotificaStatusProgresso(StatusProgresso status)
        {
            // Raised only in Local mode. Remote callers see the same status value through the
            // shared AggiornamentoManager state read by GetStatoAggiornamento.
            Action<object, StatusProgresso> handler = NotificaStatusProgresso;
            if (handler != null)
            {
                handler(this, status);
            }
        }

        /// <summary>
        /// Notifica al codice esterno la percentuale di valori aggiornati fino a quel momento.
        /// </summary>
        public event Action<object, double> NotificaStatusPercentage;

        /// <summary>
        /// Se assegnato, lancia l'evento di notifica percentuale di valori aggiornati.
        /// </summary>
        /// <param name="percentage"></param>
        protected virtual void OnNotificaStatusPercentage(double percentage)
        {
            // Receives the share of finished steps on a 0 to 100 scale: with the 12 base steps,
            // finishing the third one reports 3 * 100 / 12 = 25.
            Action<object, double> handler = NotificaStatusPercentage;
            if (handler != null)
            {
                handler(this, percentage);
            }
        }

        /// <summary>
        /// Notifica al codice esterno la percentuale di valori aggiornati fino a quel momento per le singole tabelle del db.
        /// </summary>
        public event Action<object, double> NotificaSubStatusPercentage;

        /// <summary>
        /// Se assegnato, lancia l'evento di notifica percentuale di valori aggiornati per le tabelle del db.
        /// </summary>
        /// <param name="percentage"></param>
        protected virtual void OnNotificaSubStatusPercentage(double percentage)
        {
            // Receives progress inside the current step. Because the steps divide by their item
            // count plus one, this value stays below 100, except where
            // AggiornaInsulineNonInCommercio sets it to 100 directly and StopAggiornamentoInternal
            // resets it to 0.
            Action<object, double> handler = NotificaSubStatusPercentage;
            if (handler != null)
            {
                handler(this, percentage);
            }
        }

        /// <summary>
        /// Notifica al codice esterno la descrizione del valore di aggiornamento stampato in NotificaSubStatusPercentage.
        /// </summary>
        public event Action<object, string> NotificaSubStatusPercentageDescription;

        /// <summary>
        /// Se assegnato, lancia l'evento di notifica descrizione percentuale di valori aggiornati per le tabelle del db.
        /// </summary>
        /// <param name="description"></param>
        protected virtual void OnNotificaSubStatusPercentageDescription(string description)
        {
            // Receives the label of the step whose row progress is being reported, set once by
            // each step before its row loop starts.
            Action<object, string> handler = NotificaSubStatusPercentageDescription;
            if (handler != null)
            {
                handler(this, description);
            }
        }

        /// <summary>
        /// Keeps null properties in the JSON so logged records show every column, switches log
        /// output to compact JSON and creates the client provider from tipoDb. No connection is
        /// opened here; each run and each public read method opens its own.
        /// </summary>
        public ServerManager(string ConnStr, int tipoDb, string filePath, string idistanza)
        {
            jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Include,
            };
            // Overrides the Indented default given in the field declaration, so RawData written to
            // the log table is a single line of JSON.
            this.jsonFormatting = Newtonsoft.Json.Formatting.None;
            try
            {
                this.tipoDb = tipoDb;
                InitConnection(ConnStr, tipoDb);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Performs the same setup as the four-argument constructor: compact JSON with nulls kept,
        /// the database type stored and the client provider created.
        /// </summary>
        public ServerManager(string ConnStr, int tipoDb, string filePath, string idistanza, string anonymizationServiceToken, string anonymizationServiceAddress)
        {
            jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Include,
            };
            this.jsonFormatting = Newtonsoft.Json.Formatting.None;
            try
            {
                this.tipoDb = tipoDb;
                InitConnection(ConnStr, tipoDb);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Maps the numeric database type to a provider. The same two codes, kept in tipoDb, also
        /// choose the SQL dialect in EseguiBonificaFarmaci001 and the way
        /// CorreggiIdFarmFarmaciDiabeteDati parks a wrong insulin.
        /// </summary>
        private void InitConnection(string connStr, int tipoDB)
        {
            switch (tipoDB)
            {
                case 0://SQLServer
                    dbInterface = new SqlServerDataProvider(connStr);
                    break;
                case 2://Oracle
                    dbInterface = new OracleDataProvider(connStr);
                    break;
            }
        }

        /// <summary>
        /// Expects Base64 of UTF-8 JSON holding integer IdLogin and IdCentro, such as
        /// {"IdLogin":5,"IdCentro":2}. A missing key makes GetValue return null and the following
        /// ToObject call throw, which lands in the catch below and comes back as IsOK false with
        /// the exception text. IsOK is true whenever parsing succeeds, even when the start was
        /// ignored because a run was already going or the status was Errore; callers learn the real
        /// state from GetStatoAggiornamento.
        /// </summary>
        public string StartAggiornamento(string PARAMS_BASE64)
        {
            EsitoOperazione esito = new EsitoOperazione();
            string output = string.Empty;
            int idLogin = 0;
            int idCentro = 0;

            try
            {
                // Decoding goes Base64 to bytes, bytes to a UTF-8 string, string to a JObject;
                // invalid Base64 or malformed JSON throws here and is reported through the catch.
                string PARAMS = Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64));
                JObject jPARAMS = JsonConvert.DeserializeObject<JObject>(PARAMS);
                idLogin = jPARAMS.GetValue("IdLogin").ToObject<int>();
                idCentro = jPARAMS.GetValue("IdCentro").ToObject<int>();

                // The test and the change of status happen under the same lock, so two
                // simultaneous calls cannot both see an idle status and launch two runs.
                lock (AggiornamentoManager.StatusLock)
                {
                    //se in stato di errore o già in esecuzione viene ignorata la chiamata
                    bool avvia = AggiornamentoManager.StatusProgresso != StatusProgresso.Errore && AggiornamentoManager.StatusProgresso != StatusProgresso.InEsecuzione;
                    // A run is started from NessunaAzione or EsecuzioneTerminata. A status of
                    // Errore blocks every later start until StopAggiornamento moves it back to
                    // NessunaAzione, and InEsecuzione means a run is already going.
                    if (avvia)
                    {
                        AggiornamentoManager.StatusProgresso = StatusProgresso.InEsecuzione;
                    }

                    //se non c'è stato errore, o l'errore è stato resettato, viene fatto partire l'aggiornamento
                    if (avvia)
                    {
                        // In Local mode the running status is announced at once through the event;
                        // remote callers already see InEsecuzione in the shared status set just
                        // above.
                        if (Local) { OnNotificaStatusProgresso(StatusProgresso.InEsecuzione); }

                        // A new token source for every run replaces the previous one. The old
                        // source is disposed by its own run's finally block only when that run
                        // ended in EsecuzioneTerminata.
                        AggiornamentoManager.TokenSource = new CancellationTokenSource();
                        // The work runs on a thread-pool task and this method returns at once. If
                        // the token is cancelled before the task is scheduled, the task never runs
                        // and the status stays as StopAggiornamento left it.
                        Task.Factory.StartNew(() =>
                        {
                            StartAggiornamentoInternal(idLogin, idCentro);
                        }, AggiornamentoManager.TokenSource.Token);
                    }
                }

                esito.IsOK = true;
            }
            catch (Exception e)
            {
                esito.IsOK = false;
                // The full exception text, stack trace included, goes back to the caller in
                // Errore.
                esito.Errore = string.Format("Errore nella fase di start dell'aggiornamento farmaci: {0}{1}", Environment.NewLine, e.ToString());
            }
            // The reply is the JSON of EsitoOperazione encoded as UTF-8 and then Base64, the same
            // envelope every public method of this class uses.
            output = JsonConvert.SerializeObject(esito);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(output));
        }

        /// <summary>
        /// Runs on the background task in a fixed order: open Access, read its settings, open the
        /// client database, check the whitelist, bring the schema up to date, run one-time repairs
        /// 1 and 3, write a history row, clear old logs, validate the Access file and the client
        /// data against it, walk the step list, then run repairs 2 and 4. Each failed check sets
        /// Errore and returns, a cancellation ends quietly, and the finally block closes both
        /// connections on every path.
        /// </summary>
        private void StartAggiornamentoInternal(int idLogin, int idCentro)
        {
            try
            {
                // DbFarmaci.mdb and DbFarmaci.chk are looked for in the folder of the executing
                // assembly, not in the process working directory.
                string exeFileName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string fileNameDbFarmaci = Path.Combine(exeFileName, "DbFarmaci.mdb");

                //crea OleDbConnection per leggere database farmaci AIC
                string connstr = null;
                // A 64-bit process cannot load the Jet 4.0 OLE DB provider, so it uses the ACE
                // 12.0 provider; a 32-bit process uses Jet 4.0. The matching provider must be
                // installed for the bitness the process runs in.
                if (Environment.Is64BitProcess)
                {
                    connstr = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password=<DB_PASSWORD>;", fileNameDbFarmaci);
                }
                else
                {
                    connstr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=<DB_PASSWORD>;", fileNameDbFarmaci);
                }

                // A new Access reader is made for every run from the connection string above; the
                // finally block closes it whether the run succeeds or not.
                dbFarmaci = new AccessDataProvider(connstr);
                dbFarmaci.OpenConnection();

                // The release date and version from the Access settings table go into the history
                // row written below; CheckValiditaDbFarmaciInternal reads the same row again and
                // validates it.
                Impostazioni impostazioni = GetImpostazioni();

                // The client connection is opened only after the Access settings have been read,
                // and the finally block closes it on every exit path.
                dbInterface.OpenConnection();

                // The whitelist check comes before any schema change or repair, so an installation
                // that is not enabled leaves the client database untouched.
                if (!CheckIsInWhiteList(idCentro))
                {
                    // The status becomes Errore with a message meant for the user; the finally
                    // block still closes both connections, and a new start is refused until
                    // StopAggiornamento resets the status.
                    AggiornaStatusProgresso(StatusProgresso.Errore, "Impossibile procedere con l'aggiornamento dei farmaci. La preghiamo di prendere contatto con l'assistenza SYMENIX al numero 000 000000 o all'indirizzo e-mail assistenza@supporto.example");
                    return;
                }

                // Schema steps: each one creates a missing table or column and does nothing when
                // it already exists, so once the schema is current they change nothing on later
                // runs. They run before any step that reads or writes those tables and columns.
                CheckTabellaFarmaciNote2();
                CheckCampiDataInput();
                CheckCampiCodGE();
                CheckTabelleLogAggiornamento();
                CheckCampiDosaggioFisso_MultiDosaggio();
                // AggFarmaciBonifica must exist before the repairs below, because
                // CheckBonificaFarmaci both looks up and records each finished repair in that
                // table.
                CheckTabellaAggFarmaciBonifica();
                // Repairs 1 and 3 run before the table steps and repairs 2 and 4 after them. Each
                // runs at most once per database, as recorded in AggFarmaciBonifica, and a failure
                // rethrows to the catch of this method.
                CheckBonificaFarmaci(1, idCentro, idLogin);
                CheckBonificaFarmaci(3, idCentro, idLogin);
                CheckTabellaFarmaciAggLog();
                CheckCampoIdLogin();
                CheckCampoExtraInfo();

                //crea un log per le attività di aggiornamento
                AggFarmaci aggFarmaci = new AggFarmaci();
                // One history row per run. InserisciAggFarmaci returns its new id, which later
                // links every before and after row written by the Farmaci, FarmaciDiabete and
                // out-of-trade insulin steps, and which GetFarmaciPerLogAggiornamento uses to read
                // them back.
                aggFarmaci.DataUscitaAggiornamento = impostazioni.DataRilascio;
                aggFarmaci.VersioneAggiornamento = impostazioni.Versione;
                aggFarmaci.IdCentro = idCentro;
                aggFarmaci.IdLoginInput = idLogin;
                // The id returned by the insert is kept on the object, and the switch below passes
                // it to the steps that write history rows.
                aggFarmaci.IdAggiornamento = dbInterface.InserisciAggFarmaci(aggFarmaci);
                // From this point on every log row carries this login id instead of the instance
                // default.
                this.m_IdLogin = idLogin;

                //cancella tutti i log precedenti
                dbInterface.PulisciLog(idLogin);

                // The Access file is validated after the history row exists, so a rejected file
                // still leaves a record of the attempt for this centre.
                if (!CheckValiditaDbFarmaciInternal(idLogin))
                {
                    AggiornaStatusProgresso(StatusProgresso.Errore, "Impossibile procedere con l'aggiornamento dei farmaci. La preghiamo di prendere contatto con l'assistenza SYMENIX al numero 000 000000 o all'indirizzo e-mail assistenza@supporto.example");
                    return;
                }

                // Compares the client's existing drug ids and codes with the Access data; any
                // mismatch stops the run before the table steps. Missing insulin types are
                // inserted during this check.
                if (!CheckPreAggiornamentoInternal(idLogin))
                {
                    AggiornaStatusProgresso(StatusProgresso.Errore, "Impossibile procedere con l'aggiornamento dei farmaci. La preghiamo di prendere contatto con l'assistenza SYMENIX al numero 000 000000 o all'indirizzo e-mail assistenza@supporto.example");
                    return;
                }

                // The start of the table steps is both written to the log table and sent to the
                // caller as a progress message.
                ScriviLog(TipoLog.Info, "Procedura di aggiornamento iniziata.");
                AggiungiMessaggio("Procedura di aggiornamento iniziata.");

                //ogni esecuzione parte dall'elenco base delle tabelle
                List<string> tabelleDaAggiornare = new List<string>(this.tabelleDaAggiornare);

                //ricerca se è installato il modulo dei gruppi di equivalenza
                if(dbInterface.CheckImpostazioniModuliGE())
                {
                    // The equivalence-group steps are appended only when that module is installed:
                    // the group table, the group codes in Farmaci and FarmaciDiabete, and step 03,
                    // which adds groups missing from FarmaciDiabete. They run after all base
                    // steps.
                    tabelleDaAggiornare.Add("FarmaciGE");
                    tabelleDaAggiornare.Add("FarmaciGE-2");
                    tabelleDaAggiornare.Add("03");
                }

                // Stored in the field so GetFarmaco asks for the extra group column while the
                // Farmaci step runs.
                demaAttivo = dbInterface.CheckModuloDema();
                if(demaAttivo)
                {
                    // Step 08 rebuilds the group data for the dema module and is appended last,
                    // after every other step.
                    tabelleDaAggiornare.Add("08");
                }
                

                string tabella = null;
                double statusPercentage = 0;
                // Overall progress counts steps, not rows. With the 12 base steps, finishing step
                // 3 reports 3 * 100 / 12 = 25; with all four optional steps there are 16 and step
                // 3 reports 18.75.
                double maxPercentage = tabelleDaAggiornare.Count;

                for (int i = 0; i < tabelleDaAggiornare.Count; i++)
                {
                    tabella = tabelleDaAggiornare[i];
                    // Each step returns false only after it has logged, rolled back its own work
                    // and set the status to Errore, so this method just returns. An entry with no
                    // matching case does nothing but still counts toward progress.
                    switch (tabella)
                    {
                        case "FarmaciATC":
                            if (!AggiornaFarmaciATC()) { return; }
                            break;
                        case "FarmaciDitte"://farmaci
                            if (!AggiornaFarmaciDitte()) { return; }
                            break;
                        case "FarmaciNote":
                            if (!AggiornaFarmaciNote()) { return; }
                            break;
                        case "FarmaciPA":
                            if (!AggiornaFarmaciPA()) { return; }
                            break;
                        case "Farmaci":
                            // The Farmaci, FarmaciDiabete and out-of-trade insulin steps receive
                            // the run's history id, so their before and after rows are tied to
                            // this update.
                            if (!AggiornaFarmaci(aggFarmaci.IdAggiornamento)) { return; }
                            break;
                        case "FarmaciDiabete"://diabete
                            if (!AggiornaFarmaciDiabete(aggFarmaci.IdAggiornamento)) { return; }
                            break;
                        case "FarmaciDiabeteTipi":
                            if (!AggiornaFarmaciDiabeteTipi()) { return; }
                            break;
                        case "PresidiDiabete":
                            if (!AggiornaPresidiDiabete()) { return; }
                            break;
                        case "FarmaciGE":
                            if (!AggiornaFarmaciGE()) { return; }
                            break;
                        case "FarmaciGE-2":
                            if (!AggiornaCodiciGE()) { return; }
                            break;
                        // Codes map to steps: 01 rebuilds FarmaciNote2, 02 flags insulins out of
                        // trade, 03 adds missing groups to FarmaciDiabete, 04 fills ATC codes for
                        // active-ingredient drugs, and 08 rebuilds the group data for dema.
                        case "01":
                            if (!AggiornaFarmaciNote2()) { return; }
                            break;
                        case "02":
                            if (!AggiornaInsulineNonInCommercio(aggFarmaci.IdAggiornamento)) { return; }
                            break;
                        case "03":
                            if (!ChiamaInserisciGE_FD()) { return; }
                            break;
                        case "04":
                            if (!AggPrincAttATC()) { return; }
                            break;
                        // PA_ATC applies every active-ingredient and ATC pair from Access to the
                        // "PA_" pseudo-drugs that the FarmaciPA step mirrors into Farmaci.
                        case "PA_ATC":
                            if (!Agg_PA_ATC_Multipli()) { return; }
                            break;
                        case "08":
                            if (!Agg_GE_Integrazioni()) { return; }
                            break;
                    }
                    
                    // The counter moves after a step finishes, so the percentage reported below
                    // includes the step just done.
                    statusPercentage++;

                    // Cancellation is checked between steps as well as inside each step's row
                    // loop. The exception is caught below and ends the run without touching the
                    // status that StopAggiornamento already reset.
                    if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                    {
                        AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                    }

                    if(Local)
                    {
                        // Local mode raises the event; remote mode writes the shared value that
                        // GetStatoAggiornamento reads.
                        OnNotificaStatusPercentage((statusPercentage * 100) / maxPercentage);
                    }
                    else
                    {
                        // Remote progress is written under the status lock, so a concurrent poll
                        // reads either the old or the new percentage together with the matching
                        // status.
                        lock (AggiornamentoManager.StatusLock)
                        {
                            //se in stato di errore viene ignorata la chiamata
                            if (AggiornamentoManager.StatusProgresso != StatusProgresso.Errore)
                            {
                                // The percentage is stored only while the status is not Errore, so
                                // a failed run keeps showing the progress it had reached.
                                AggiornamentoManager.StatusPercentage = (statusPercentage * 100) / maxPercentage;
                            }
                            else
                            {
                                // An Errore status set while the run was going stops it here,
                                // between steps, and the final repairs 2 and 4 are not run.
                                return;
                            }
                        }
                    }
                }

                //grazie alle bonifiche devono essere aggiornati alcuni campi delle date
                CheckBonificaFarmaci(2, idCentro, idLogin);
                // Repair 4 sets TipoIns in FarmaciDiabete from Access after the steps that may
                // have inserted or changed diabetes rows.
                CheckBonificaFarmaci(4, idCentro, idLogin);

                ScriviLog(TipoLog.Info, "Procedura di aggiornamento terminata.");
                AggiungiMessaggio("Procedura di aggiornamento terminata.");

                // Only this path sets EsecuzioneTerminata, which lets the finally block dispose
                // the token source and lets the next start proceed.
                AggiornaStatusProgresso(StatusProgresso.EsecuzioneTerminata);
            }
            catch (OperationCanceledException)
            {
                //ignora l'eccezione di Operation Canceled
                return;
            }
            catch (Exception ex)
            {
                // Unexpected errors are written to the log table first, then the status becomes
                // Errore with the full exception text.
                ScriviLog(TipoLog.Error, ex.ToString());
                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in StartAggiornamentoInternal: {0}{1}", Environment.NewLine, ex.ToString()));
                return;
            }
            finally
            {
                // The token source is disposed only on normal completion. After an error the
                // status is Errore, and StopAggiornamentoInternal calls Cancel on this same source
                // in that state, so it has to stay usable.
                lock (AggiornamentoManager.StatusLock)
                {
                    if (AggiornamentoManager.StatusProgresso == StatusProgresso.EsecuzioneTerminata)
                    {
                        AggiornamentoManager.TokenSource.Dispose();
                    }
                }

                // Both connections are closed on every exit, including the early returns after the
                // whitelist and validation checks and after cancellation.
                dbFarmaci.CloseConnection();
                dbInterface.CloseConnection();
            }
        }

        /// <summary>
        /// Verifica se l'installazione è abilitata all'aggiornamento dei farmaci,
        /// tramite sblocco temporaneo o presenza nella white list.
        /// </summary>
        /// <param name="idCentro"></param>
        private bool CheckIsInWhiteList(int idCentro)
        {
            // A temporary unlock is looked at first. If the unlock table exists, its first row
            // holds a non-blank checksum and a date range containing today, and that checksum
            // equals the one derived from the two dates, the centre is enabled without consulting
            // the whitelist; otherwise the whitelist decides.
            if(dbInterface.CheckTabellaInfoSbloccoAggiornamentoFarmaci())
            {
                DateTime? dataInizio = null;
                DateTime? dataFine= null;
                string checksum = null;
                // Only the first row is read; column C holds the checksum, D1 the first day and D2
                // the last day of the unlock window.
                using (DbDataReader dr = dbInterface.GetInfoSbloccoAggiornamentoFarmaci())
                {
                    if (dr.Read())
                    {
                        checksum = dr["C"].ToString().Trim();
                        dataInizio = (DateTime)dr["D1"];
                        dataFine = (DateTime)dr["D2"];
                    }
                }

                // An empty unlock table leaves both dates null, so this test fails and the method
                // goes straight to the whitelist.
                if (dataInizio != null && dataFine != null && !string.IsNullOrWhiteSpace(checksum))
                {
                    // Both bounds are inclusive and are compared with DateTime.Today, which
                    // carries no time of day; an end date of today at midnight still matches for
                    // the whole day.
                    if (DateTime.Today >= dataInizio && DateTime.Today <= dataFine)
                    {
                        // Plain string equality: the stored checksum must be the uppercase
                        // hexadecimal text GetSHA256Hash produces, so the same hash written in
                        // lowercase does not match.
                        if (GeneraChecksumSbloccoAggiornamentoFarmaci(dataInizio.Value, dataFine.Value) == checksum)
                        {
                            return true;
                        }
                            
                    }
                }
            }

            string idInstallazione = null;
            // The installation id comes from the installation table when it exists; otherwise from
            // the module settings text, first the entry stored for centre 0 and, if that is blank,
            // the one for the given centre.
            if(dbInterface.CheckTabellaInfoInstallazione())
            {
                idInstallazione = dbInterface.GetIdInstallazione();
            }
            else
            {
                // Centre 0 is tried first, so a shared setting takes precedence over a
                // centre-specific one.
                string dati = dbInterface.GetIdInstallazioneDaImpostazioniModuli(0);
                if (string.IsNullOrWhiteSpace(dati))
                {
                    dati = dbInterface.GetIdInstallazioneDaImpostazioniModuli(idCentro);
                }
                if (!string.IsNullOrWhiteSpace(dati))
                {
                    // The settings text is a pipe-separated list of key^value pairs, and only the
                    // CODICE_INSTALLAZIONE entry is used.
                    idInstallazione = GetValoreDaTesto(dati, "CODICE_INSTALLAZIONE");
                }
            }

            // Without an installation id there is nothing to look up, so the update is refused.
            if(string.IsNullOrWhiteSpace(idInstallazione)) { return false; }

            Assembly assembly = Assembly.GetExecutingAssembly();
            // The whitelist is a text resource embedded in this assembly, one id per line, found
            // under the namespace prefix passed here instead of the Script folder used for the
            // repair files.
            string whiteListText = GetEmbeddedResource("WhiteList_IdInstallazione.txt", assembly, "SYMENIX.AggiornamentoFarmaci.ServerManager.");

            if (!string.IsNullOrWhiteSpace(whiteListText))
            {
                // Lines are split on Environment.NewLine, so the resource must use the platform's
                // line ending; entries are not trimmed, so an id with spaces around it does not
                // match.
                string[] whiteListArray = whiteListText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                if (whiteListArray != null && whiteListArray.Length > 0)
                {
                    // Ids match regardless of letter case but otherwise character for character;
                    // the first equal line returns true.
                    StringComparer stringComparer = StringComparer.OrdinalIgnoreCase;
                    for (int i = 0; i < whiteListArray.Length; i++)
                    {
                        if (stringComparer.Compare(idInstallazione, whiteListArray[i]) == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Genera il checksum per lo sblocco aggiornamento farmaci.
        /// </summary>
        /// <param name="dataInizio"></param>
        /// <param name="dataFine"></param>
        /// <returns></returns>
        private string GeneraChecksumSbloccoAggiornamentoFarmaci(DateTime dataInizio, DateTime dataFine)
        {
            string input = null;

            // Numbers are written without zero padding, so month 3 and day 7 become "37" rather
            // than "0307". The start date's year, month and day come first, then the end date's,
            // then a fixed suffix, and the whole string is hashed.
            input = dataInizio.Year.ToString() + dataInizio.Month.ToString() + dataInizio.Day.ToString() +
                dataFine.Year.ToString() + dataFine.Month.ToString() + dataFine.Day.ToString() + "<CHECKSUM_SALT>";

            input = GetSHA256Hash(input);

            return input;
        }

        /// <summary>
        /// Calcolo l'hash SHA256 della stringa di input.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string GetSHA256Hash(string input)
        {
            // Returns an empty string for null, empty or blank input. Otherwise the trimmed text
            // is encoded as UTF-8, hashed with SHA-256, and each of the 32 bytes is written as two
            // uppercase hex digits, giving 64 characters.
            StringBuilder sb = new StringBuilder();

            // Leading and trailing spaces do not change the result, because the text is trimmed
            // before hashing.
            if (!string.IsNullOrWhiteSpace(input))
            {
                using (HashAlgorithm algorithm = new SHA256CryptoServiceProvider())
                {
                    byte[] hash = algorithm.ComputeHash(new UTF8Encoding().GetBytes(input.Trim()));

                    for (int i = 0; i < hash.Length; i++)
                    {
                        // X2 gives uppercase, zero-padded hex: byte 10 becomes "0A".
                        sb.Append(hash[i].ToString("X2"));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Estrae il valore associato ad una chiave da una testo strutturato nella forma
        /// Chiave1^Valore1|Chiave2^Valore2|...|ChiaveN^ValoreN|
        /// </summary>
        /// <param name="testo">Testo da processare.</param>
        /// <param name="chiave">Chiave da cercare.</param>
        /// <returns>Valore associato alla chiave (null se non trovata).</returns>
        private string GetValoreDaTesto(string testo, string chiave)
        {
            string valore = null;
            if (!string.IsNullOrWhiteSpace(testo))
            {
                // Example: for "K1^V1|K2^V2|" and key K2, splitting on '|' drops the empty piece
                // after the last bar, the second pair splits into K2 and V2, and V2 is returned.
                string[] coppiaChiaveValore = testo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                if (coppiaChiaveValore != null && coppiaChiaveValore.Length > 0)
                {
                    string[] singolaCoppia = null;
                    for (int i = 0; i < coppiaChiaveValore.Length; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(coppiaChiaveValore[i]))
                        {
                            singolaCoppia = coppiaChiaveValore[i].Trim().Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);

                            // A pair must split into exactly two non-blank parts and the key must
                            // match exactly, case included. "K2^" has only one part once empty
                            // entries are removed and is skipped, as is "K2^V^X" with three; the
                            // first matching pair wins.
                            if (singolaCoppia != null && singolaCoppia.GetLength(0) == 2 && !string.IsNullOrWhiteSpace(singolaCoppia[0]) && !string.IsNullOrWhiteSpace(singolaCoppia[1]) && singolaCoppia[0] == chiave)
                            {
                                valore = singolaCoppia[1];
                                return valore;
                            }
                        }
                    }
                }
            }
            return valore;
        }

        /// <summary>
        /// Controlla se la tabella la tabella AggFarmaciBonifica è presente nel SSPPP.
        /// Se non presente la crea.
        /// </summary>
        private void CheckTabellaAggFarmaciBonifica()
        {
            try
            {
                // Created only when missing, so this runs before CheckBonificaFarmaci looks up or
                // records any repair.
                if (!dbInterface.CheckTabellaAggFarmaciBonifica())
                {
                    dbInterface.CreaTabellaAggFarmaciBonifica();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Controlla se è necessario eseguire la bonifica per il tipo passato.
        /// Se necessario lo esegue.
        /// </summary>
        /// <param name="tipo">Tipo di bonifica.</param>
        /// <param name="idCentro">Id centro per la registrazione delle bonifiche.</param>
        private void CheckBonificaFarmaci(short tipo, int idCentro, int idLoginInput)
        {
            // Runs a repair only when no record of it exists. The repair and its record are
            // written in one transaction, so a failing repair is rolled back together with its
            // record and is tried again on the next run.
            try
            {
                if (!dbInterface.CheckBonificaFarmaci(tipo))
                {
                    dbInterface.BeginTransaction();

                    // Repair types: 1 corrects diabetes drugs, 2 refreshes their dates, 3 annuls
                    // veterinary drugs, 4 refreshes insulin types. Any other number still gets a
                    // record written, without running anything.
                    if (tipo == 1)
                    {
                        EseguiBonificaFarmaci001();
                    }
                    else if (tipo == 2)
                    {
                        EseguiBonificaFarmaci002();
                    }
                    else if (tipo == 3)
                    {
                        EseguiBonificaFarmaciVeterinaria();
                    }
                    else if (tipo == 4)
                    {
                        EseguiBonificaTipoIns();
                    }

                    // The record is written after the repair inside the same transaction, so it
                    // exists only if the repair reached its end.
                    dbInterface.InserisciBonificaFarmaci(tipo, idCentro, idLoginInput);

                    dbInterface.CommitTransaction();
                }
            }
            catch
            {
                // Every failure rolls the transaction back and then goes on to
                // StartAggiornamentoInternal, whose catch logs it and sets Errore.
                dbInterface.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Bonifica per la rimozione di alcuni farmaci diabete precedentemente
        /// inseriti come farmaci.
        /// </summary>
        private void EseguiBonificaFarmaci001()
        {
            ScriviLog(TipoLog.Info, "Inizio bonifica farmaci 001.");
            AggiungiMessaggio("Inizio bonifica farmaci 001.");

            // Repair 1 runs a fixed sequence of sub-steps from embedded files: 00 inserts missing
            // insulins, 0A corrects codes, 0B corrects types, a dialect-specific script, then 01
            // to 04 move prescriptions from wrong ids to correct ones. All of it shares the
            // transaction opened by CheckBonificaFarmaci.
            bool check = false;
            FarmaciDiabete fd = null;
            TabNomiInsuline tni = null;
            List<FarmaciDiabete> listaAccess = null;
            List<FarmaciDiabete> listaCliente = null;

            //inserisce i farmaci diabete mancanti nella tabella FarmaciDiabete
            listaCliente = CaricaFarmaciDiabeteDaFile("Bonifica001.00_Corretti.txt");
            // Step 00: for each listed id missing from the client's FarmaciDiabete, the insulin is
            // copied from the Access insulin table; ids that Access does not know are left out.
            for (int i = 0; i < listaCliente.Count; i++)
            {
                check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm);
                if (!check)
                {
                    tni = GetTabNomiInsuline(listaCliente[i].IdFarm);
                    if (tni != null)
                    {
                        // The copy gets a fixed old DataAgg rather than the Access date, so it
                        // does not raise the latest DataAgg from which the FarmaciDiabete step
                        // resumes; repair 2 later sets DataAgg from Access for the ids on its own
                        // list.
                        fd = new FarmaciDiabete
                        {
                            IdFarm = listaCliente[i].IdFarm,
                            Descr = tni.Descr,
                            TipoIns = tni.TipoIns,
                            Visibile = tni.Visibile,
                            Ordine = tni.Ordine,
                            DescrAbbrev = tni.DescrAbbrev,
                            CodFarmaco = tni.CodFarmaco,
                            PrincAttivo = tni.PrincAttivo,
                            VisPer = tni.VisPer == null ? (int?)null : tni.VisPer.Value,
                            DataAgg = new DateTime(2000, 1, 1),
                            UM = tni.UM,
                            CodPA = tni.CodPA
                        };
                        dbInterface.InserisciFarmaciDiabete(fd);
                    }
                }
            }

            //corregge il CodFarmaco nella tabella FarmaciDiabete
            listaAccess = CaricaFarmaciDiabeteDaFile("Bonifica001.0A_Errati.txt");
            listaCliente = CaricaFarmaciDiabeteDaFile("Bonifica001.0A_Corretti.txt");
            // Steps 0A and 0B read two files whose lines pair up by position: line i of the
            // _Errati file describes a wrong row and line i of the _Corretti file its correction.
            // The files must have the same number of lines in the same order, otherwise the index
            // goes out of range and the whole repair rolls back.
            for (int i = 0; i < listaAccess.Count; i++)
            {
                check = dbInterface.CheckFarmacoDiabete(listaAccess[i].IdFarm, listaAccess[i].Descr);
                if (check)
                {
                    // Only a row matching both the id and the description of the wrong entry
                    // receives the new CodFarmaco.
                    dbInterface.CorreggiCodFarmacoFarmaciDiabete(listaAccess[i].IdFarm, listaCliente[i].CodFarmaco);
                }
            }

            //corregge il TipoIns nella tabella FarmaciDiabete
            listaAccess = CaricaFarmaciDiabeteDaFile("Bonifica001.0B_Errati.txt");
            listaCliente = CaricaFarmaciDiabeteDaFile("Bonifica001.0B_Corretti.txt");
            for (int i = 0; i < listaAccess.Count; i++)
            {
                // Step 0B also requires the wrong CodFarmaco and then sets TipoIns from the paired
                // line. Only the six-field file layout fills TipoIns, and reading Value on an
                // unset TipoIns throws.
                check = dbInterface.CheckFarmacoDiabete(listaAccess[i].IdFarm, listaAccess[i].Descr, listaAccess[i].CodFarmaco);
                if (check)
                {
                    dbInterface.CorreggiTipoInsFarmaciDiabete(listaAccess[i].IdFarm, listaCliente[i].TipoIns.Value);
                }
            }

            //SQLServer
            if (tipoDb == 0)
            {
                // The script with the SQL dialect for the database type runs here; statements are
                // separated as EseguiScript describes, and any tipoDb other than 0 or 2 runs no
                // script.
                EseguiScript("Bonifica001.SqlServer.Query001.sql");
            }
            //Oracle
            else if (tipoDb == 2)
            {
                EseguiScript("Bonifica001.Oracle.Query001.sql");
            }


            //corregge l'idfarm l'insulina che ha CodFarmaco e Descr corretto ma IdFarm errato 
            listaAccess = CaricaFarmaciDiabeteDaFile("Bonifica001.01_Errati.txt");
            List<FarmaciDiabete> listaClienteDescrCodFarmaco = CaricaFarmaciDiabeteDaFile("Bonifica001.01_CorrettiDescrCodFarmaco.txt");
            List<FarmaciDiabete> listaClienteIdFarm = CaricaFarmaciDiabeteDaFile("Bonifica001.01_CorrettiIdFarm.txt");
            // Step 01 reads three parallel files. When the row from _Errati exists by id,
            // description and code, and the row from _CorrettiDescrCodFarmaco exists too,
            // CorreggiIdFarmFarmaciDiabeteDati is called with the _CorrettiDescrCodFarmaco id
            // first and the _Errati id second, then the row at the _Errati id is rewritten with
            // the description and code from _CorrettiIdFarm.
            for (int i = 0; i < listaAccess.Count; i++)
            {
                check = dbInterface.CheckFarmacoDiabete(listaAccess[i].IdFarm, listaAccess[i].Descr, listaAccess[i].CodFarmaco);
                if (check)
                {
                    check = dbInterface.CheckFarmacoDiabete(listaClienteDescrCodFarmaco[i].IdFarm, listaClienteDescrCodFarmaco[i].Descr, listaClienteDescrCodFarmaco[i].CodFarmaco);
                    if (check)
                    {
                        //corregge l'idFarm nella tabella FarmaciDiabeteDati
                        dbInterface.CorreggiIdFarmFarmaciDiabeteDati(listaClienteDescrCodFarmaco[i].IdFarm, listaAccess[i].IdFarm);

                        // When Access knows the _CorrettiIdFarm id the whole row is rebuilt from
                        // the Access record; otherwise only description and code are written,
                        // through the three-argument overload.
                        tni = GetTabNomiInsuline(listaClienteIdFarm[i].IdFarm);
                        if (tni != null)
                        {
                            //aggiorna la Descr e il CodFarmaco per il TipoIns non 1009 dal db Access
                            fd = new FarmaciDiabete
                            {
                                IdFarm = listaAccess[i].IdFarm,
                                Descr = listaClienteIdFarm[i].Descr,
                                TipoIns = tni.TipoIns,
                                Visibile = tni.Visibile,
                                Ordine = tni.Ordine,
                                DescrAbbrev = tni.DescrAbbrev,
                                CodFarmaco = listaClienteIdFarm[i].CodFarmaco,
                                PrincAttivo = tni.PrincAttivo,
                                VisPer = tni.VisPer == null ? (int?)null : tni.VisPer.Value,
                                DataAgg = tni.DataAgg,
                                UM = tni.UM,
                                CodPA = tni.CodPA
                            };
                            dbInterface.AggiornaFarmaciDiabete(fd);
                        }
                        else
                        {
                            //aggiorna la Descr e il CodFarmaco per il TipoIns 1009 dal db Access
                            dbInterface.AggiornaFarmaciDiabete(listaAccess[i].IdFarm, listaClienteIdFarm[i].Descr, listaClienteIdFarm[i].CodFarmaco);
                        }
                    }
                }
            }

            //corregge l'idfarm l'insulina CODICE DIVERSO Descr DIVERSA 
            listaAccess = CaricaFarmaciDiabeteDaFile("Bonifica001.02_Errati.txt");
            listaCliente = CaricaFarmaciDiabeteDaFile("Bonifica001.02_Corretti.txt");
            // Steps 02, 03 and 04 differ only in how the correct row is recognised: 02 also tries
            // the DescrB spelling, 03 tries DescrB and then DescrC, 04 only the main description.
            // Once it is found, prescriptions are moved to it and the wrong row is deleted.
            for (int i = 0; i < listaAccess.Count; i++)
            {
                check = dbInterface.CheckFarmacoDiabete(listaAccess[i].IdFarm, listaAccess[i].Descr, listaAccess[i].CodFarmaco);
                if (check)
                {
                    check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm, listaCliente[i].Descr, listaCliente[i].CodFarmaco);
                    // DescrB exists only in the four- and five-field layouts and DescrC only in
                    // the five-field one; blank alternatives are not tried.
                    if (!check && !string.IsNullOrWhiteSpace(listaCliente[i].DescrB))
                    {
                        check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm, listaCliente[i].DescrB, listaCliente[i].CodFarmaco);
                    }
                    if (check)
                    {
                        dbInterface.CorreggiIdFarmFarmaciDiabeteDati(listaCliente[i].IdFarm, listaAccess[i].IdFarm); //safe to do

                        // When the delete returns -1000 the private
                        // CorreggiIdFarmFarmaciDiabeteDati takes over, moving prescriptions row by
                        // row and parking the wrong insulin on a temporary id.
                        if (dbInterface.CancellaFarmaciDiabete(listaAccess[i].IdFarm) == -1000)
                        {
                            CorreggiIdFarmFarmaciDiabeteDati(listaCliente[i].IdFarm, listaAccess[i].IdFarm);
                        }
                    }
                }
            }

            //corregge l'idfarm l'insulina CODICE DIVERSO Descr DIVERSA 
            listaAccess = CaricaFarmaciDiabeteDaFile("Bonifica001.03_Errati.txt");
            listaCliente = CaricaFarmaciDiabeteDaFile("Bonifica001.03_Corretti.txt");
            for (int i = 0; i < listaAccess.Count; i++)
            {
                check = dbInterface.CheckFarmacoDiabete(listaAccess[i].IdFarm, listaAccess[i].Descr, listaAccess[i].CodFarmaco);
                if (check)
                {
                    check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm, listaCliente[i].Descr, listaCliente[i].CodFarmaco);
                    if (!check && !string.IsNullOrWhiteSpace(listaCliente[i].DescrB))
                    {
                        check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm, listaCliente[i].DescrB, listaCliente[i].CodFarmaco);
                    }
                    // The third spelling, DescrC, is tried only after both the main description
                    // and DescrB have failed to match.
                    if (!check && !string.IsNullOrWhiteSpace(listaCliente[i].DescrC))
                    {
                        check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm, listaCliente[i].DescrC, listaCliente[i].CodFarmaco);
                    }
                    if (check)
                    {
                        dbInterface.CorreggiIdFarmFarmaciDiabeteDati(listaCliente[i].IdFarm, listaAccess[i].IdFarm); //safe to do

                        if (dbInterface.CancellaFarmaciDiabete(listaAccess[i].IdFarm) == -1000)
                        {
                            CorreggiIdFarmFarmaciDiabeteDati(listaCliente[i].IdFarm, listaAccess[i].IdFarm);
                        }
                    }
                }
            }


            //corregge l'idfarm l'insulina CODICE UGUALE Descr DIVERSA
            listaAccess = CaricaFarmaciDiabeteDaFile("Bonifica001.04_Errati.txt");
            listaCliente = CaricaFarmaciDiabeteDaFile("Bonifica001.04_Corretti.txt");
            // Step 04 compares only id, main description and code on both sides before moving
            // prescriptions and deleting the wrong row.
            for (int i = 0; i < listaAccess.Count; i++)
            {
                check = dbInterface.CheckFarmacoDiabete(listaAccess[i].IdFarm, listaAccess[i].Descr, listaAccess[i].CodFarmaco);
                if (check)
                {
                    check = dbInterface.CheckFarmacoDiabete(listaCliente[i].IdFarm, listaCliente[i].Descr, listaCliente[i].CodFarmaco);
                    if (check)
                    {
                        dbInterface.CorreggiIdFarmFarmaciDiabeteDati(listaCliente[i].IdFarm, listaAccess[i].IdFarm); //safe to do

                        if (dbInterface.CancellaFarmaciDiabete(listaAccess[i].IdFarm) == -1000)
                        {
                            CorreggiIdFarmFarmaciDiabeteDati(listaCliente[i].IdFarm, listaAccess[i].IdFarm);
                        }
                    }
                }
            }

            ScriviLog(TipoLog.Info, "Fine bonifica farmaci 001.");
            AggiungiMessaggio("Fine bonifica farmaci 001.");
        }

        /// <summary>
        /// Sostituisce l'IdFarm errato con quello corretto nei farmaci diabete prescritti
        /// e sposta il farmaco diabete errato su un id temporaneo.
        /// </summary>
        /// <param name="idFarmCorretto"></param>
        /// <param name="idFarmErrato"></param>
        private void CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, int idFarmErrato)
        {
            List<FarmaciDiabeteDati> lista = new List<FarmaciDiabeteDati>();
            // The keys of every affected prescription (IdAna, IdPrescr, IdPasto) are read into
            // memory first, and the reader is closed before any update is sent on the connection.
            using (DbDataReader dr = dbInterface.GetRecordFarmacoErratoPrescritto(idFarmErrato))
            {
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        lista.Add(new FarmaciDiabeteDati
                        {
                            IdAna = Convert.ToInt32(dr["IdAna"]),
                            IdPrescr = Convert.ToInt32(dr["IdPrescr"]),
                            IdPasto = Convert.ToInt16(dr["IdPasto"]),
                            IdFarm = idFarmErrato
                        });
                    }
                }
            }

            //aggiorna i farmaci prescritti per la correzione di idFarmErrato in idFarmCorretto
            for (int i = 0; i < lista.Count; i++)
            {
                // Each prescription row is moved to the correct id by its own call, one row at a
                // time.
                dbInterface.CorreggiIdFarmFarmaciDiabeteDati(idFarmCorretto, lista[i]);
            }

            //l'errore è dovuto soprattutto alla diversa collation
            //il trigger sull'aggiornamento della tabella FarmaciDiabete impedisce un normale scambio.
            //almeno per MSSQL occore sposare nell'ID negativo l'insulina corretta e inserire l'insulina errata con ID + 6000000.
            //poi si cambia l'id nell'insulina corretta e si cancella l'insulina errata
            int idFarmTemp;
            // The temporary id is pushed 6000000 away from zero on the same side: 1234 becomes
            // 6001234 and -1234 becomes -6001234. CheckPreAggiornamentoInternal only checks
            // diabetes ids up to 5000000, so a positive parked id is passed over by that
            // validation.
            if (idFarmErrato > 0)
            {
                idFarmTemp = idFarmErrato + 6000000;
            }
            else
            {
                idFarmTemp = -6000000 + idFarmErrato;
            }

            //MSSQLServer
            if (tipoDb == 0)
            {
                // On SQL Server a single call moves the wrong row to the temporary id.
                dbInterface.CorreggiIdFarmFarmaciDiabete(idFarmTemp, idFarmErrato);
            }
            //Oracle
            else if (tipoDb == 2)
            {
                // On Oracle the wrong row is copied to the temporary id as hidden (Visibile 0),
                // references are moved to the copy, and the original row is deleted.
                // GetFarmacoDiabete returns null for an unknown id, in which case setting IdFarm
                // throws and the repair rolls back.
                FarmaciDiabete fd = GetFarmacoDiabete(idFarmErrato);
                fd.IdFarm = idFarmTemp;
                fd.Visibile = 0;
                dbInterface.InserisciFarmaciDiabete(fd);
                dbInterface.CorreggiIdFarmFarmaciDiabeteDati(idFarmTemp, idFarmErrato);
                dbInterface.CancellaFarmaciDiabete(idFarmErrato);
            }
        }

        /// <summary>
        /// Bonifica per l'aggiornamento di alcune date non corrette dei farmaci
        /// a causa delle bonifiche precedenti.
        /// </summary>
        private void EseguiBonificaFarmaci002()
        {
            ScriviLog(TipoLog.Info, "Inizio bonifica farmaci 002.");
            AggiungiMessaggio("Inizio bonifica farmaci 002.");

            TabNomiInsuline tni = null;
            List<FarmaciDiabete> listaClienteIdFarm = null;

            //aggiorna la DataAgg dei farmaci diabete nella tabella FarmaciDiabete
            listaClienteIdFarm = CaricaFarmaciDiabeteDaFile("Bonifica002.00_Corretti.txt");
            // For every listed id that Access still knows, DataAgg in FarmaciDiabete is set to the
            // Access value; ids unknown to Access are left as they are.
            for (int i = 0; i < listaClienteIdFarm.Count; i++)
            {
                tni = GetTabNomiInsuline(listaClienteIdFarm[i].IdFarm);
                if (tni != null)
                {
                    dbInterface.AggiornaFarmaciDiabete(listaClienteIdFarm[i].IdFarm, tni.DataAgg);
                }

            }

            ScriviLog(TipoLog.Info, "Fine bonifica farmaci 002.");
            AggiungiMessaggio("Fine bonifica farmaci 002.");
        }

        /// <summary>
        /// Bonifica per la rimozione di annullamento dei farmaci veterinaria
        /// </summary>
        private void EseguiBonificaFarmaciVeterinaria()
        {
            ScriviLog(TipoLog.Info, "Inizio bonifica farmaci veterinaria.");
            AggiungiMessaggio("Inizio bonifica farmaci veterinaria.");

            // The whole annulment is a single client-database call, run inside the transaction
            // opened by CheckBonificaFarmaci.
            dbInterface.AnnullaFarmaciVeterinaria();

            ScriviLog(TipoLog.Info, "Fine bonifica farmaci veterinaria.");
            AggiungiMessaggio("Fine bonifica farmaci veterinaria.");
        }

        /// <summary>
        /// Bonifica per l'aggiornamento dei TipoIns nella tabella FarmaciDiabete
        /// </summary>
        private void EseguiBonificaTipoIns()
        {
            ScriviLog(TipoLog.Info, "Inizio bonifica TipoIns in FarmaciDiabete.");
            AggiungiMessaggio("Inizio bonifica TipoIns in FarmaciDiabete.");

            // Reads every Access insulin by passing DateTime.MinValue and the check flag, then,
            // for each record with a TipoIns, sets that type on the client rows sharing its
            // CodFarmaco. When Access returns no rows the list is null and nothing happens.
            List<TabNomiInsuline> listaAccess = GetListaTabNomiInsuline(DateTime.MinValue, true);
            if (listaAccess != null && listaAccess.Count > 0)
            {
                foreach (TabNomiInsuline accessRecord in listaAccess)
                {
                    if (accessRecord.TipoIns.HasValue)
                    {
                        dbInterface.CorreggiTipoInsInFarmaciDiabete(accessRecord.CodFarmaco, accessRecord.TipoIns.Value);
                    }
                }
            }

            ScriviLog(TipoLog.Info, "Fine bonifica TipoIns in FarmaciDiabete.");
            AggiungiMessaggio("Fine bonifica TipoIns in FarmaciDiabete.");
        }

        /// <summary>
        /// Reads an embedded resource from the Script folder and turns each non-empty line into a
        /// FarmaciDiabete by splitting on '~'. A missing resource gives an empty list, so the
        /// repair sub-step that uses it does nothing.
        /// </summary>
        private List<FarmaciDiabete> CaricaFarmaciDiabeteDaFile(string nomeFile)
        {
            List<FarmaciDiabete> lista = new List<FarmaciDiabete>();
            Assembly assembly = Assembly.GetExecutingAssembly();

            string farmaciDiabeteText = null;
            farmaciDiabeteText = GetEmbeddedResource(nomeFile, assembly);

            // GetEmbeddedResource returns null only when the resource is not found; an empty
            // resource splits into no lines and also gives an empty list.
            if (farmaciDiabeteText == null)
                return lista;

            string[] farmaciDiabeteArray = null;
            farmaciDiabeteArray = farmaciDiabeteText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            if (farmaciDiabeteArray != null && farmaciDiabeteArray.Length > 0)
            {
                string[] singoloFarmacoDiabeteArray = null;
                FarmaciDiabete fd = null;

                lista = new List<FarmaciDiabete>();

                for (int i = 0; i < farmaciDiabeteArray.Length; i++)
                {
                    // Empty fields are dropped by the split, so a blank field shifts the following
                    // ones left and changes which layout the line is read as.
                    singoloFarmacoDiabeteArray = farmaciDiabeteArray[i].Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);

                    if (singoloFarmacoDiabeteArray != null)
                    {
                        // The field count picks the layout: 1 is the id; 2 adds a description; 3
                        // adds CodFarmaco; 4 is id, description, DescrB, CodFarmaco; 5 adds DescrC
                        // before CodFarmaco; 6 is id, description, CodFarmaco and TipoIns from the
                        // sixth field, with fields 4 and 5 ignored. Example: "10~ABC~X1" gives
                        // IdFarm 10, Descr ABC, CodFarmaco X1.
                        if (singoloFarmacoDiabeteArray.Length == 1)
                        {
                            // int.Parse throws on a non-numeric id, which aborts the repair and
                            // rolls it back together with its record.
                            fd = new FarmaciDiabete
                            {
                                IdFarm = int.Parse(singoloFarmacoDiabeteArray[0].Trim())
                            };
                        }
                        else if (singoloFarmacoDiabeteArray.Length == 2)
                        {
                            fd = new FarmaciDiabete
                            {
                                IdFarm = int.Parse(singoloFarmacoDiabeteArray[0].Trim()),
                                Descr = singoloFarmacoDiabeteArray[1].Trim()
                            };
                        }
                        else if (singoloFarmacoDiabeteArray.Length == 3)
                        {
                            fd = new FarmaciDiabete
                            {
                                IdFarm = int.Parse(singoloFarmacoDiabeteArray[0].Trim()),
                                Descr = singoloFarmacoDiabeteArray[1].Trim(),
                                CodFarmaco = singoloFarmacoDiabeteArray[2].Trim()
                            };
                        }
                        else if (singoloFarmacoDiabeteArray.Length == 4)
                        {
                            fd = new FarmaciDiabete
                            {
                                IdFarm = int.Parse(singoloFarmacoDiabeteArray[0].Trim()),
                                Descr = singoloFarmacoDiabeteArray[1].Trim(),
                                DescrB = singoloFarmacoDiabeteArray[2].Trim(),
                                CodFarmaco = singoloFarmacoDiabeteArray[3].Trim()
                            };
                        }
                        else if (singoloFarmacoDiabeteArray.Length == 5)
                        {
                            fd = new FarmaciDiabete
                            {
                                IdFarm = int.Parse(singoloFarmacoDiabeteArray[0].Trim()),
                                Descr = singoloFarmacoDiabeteArray[1].Trim(),
                                DescrB = singoloFarmacoDiabeteArray[2].Trim(),
                                DescrC = singoloFarmacoDiabeteArray[3].Trim(),
                                CodFarmaco = singoloFarmacoDiabeteArray[4].Trim()
                            };
                        }
                        else if (singoloFarmacoDiabeteArray.Length == 6)
                        {
                            // TipoIns is parsed as a short from the sixth field; a non-numeric
                            // value throws in the same way as a bad id.
                            fd = new FarmaciDiabete
                            {
                                IdFarm = int.Parse(singoloFarmacoDiabeteArray[0].Trim()),
                                Descr = singoloFarmacoDiabeteArray[1].Trim(),
                                CodFarmaco = singoloFarmacoDiabeteArray[2].Trim(),
                                TipoIns = short.Parse(singoloFarmacoDiabeteArray[5].Trim())
                            };
                        }

                        lista.Add(fd);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Bonifica estrae il record di FarmaciDiabete utilizzando l'id del db access
        /// per la tabella access NomiInsuline.
        /// </summary>
        /// <param name="idFarm">Id del record da estrarre.</param>
        private TabNomiInsuline GetTabNomiInsuline(int idFarm)
        {
            // Looks up one insulin in Access by IDIns and returns null when it is absent; only the
            // first row is used.
            TabNomiInsuline tni = null;
            using (DbDataReader dr = dbFarmaci.GetTabNomiInsuline(idFarm))
            {
                if (dr.Read())
                {
                    tni = new TabNomiInsuline
                    {
                        IDIns = Convert.ToInt32(dr["IDIns"]),
                        Descr = dr["Descr"].ToString().Trim(),
                        Visibile = Convert.ToInt16(dr["Visibile"])
                    };
                    // Nullable Access columns are copied only when present, so missing values keep
                    // the type defaults instead of failing a conversion.
                    if (dr["TipoIns"] != DBNull.Value)
                    {
                        tni.TipoIns = Convert.ToInt16(dr["TipoIns"]);
                    }
                    if (dr["Ordine"] != DBNull.Value)
                    {
                        tni.Ordine = Convert.ToInt16(dr["Ordine"]);
                    }
                    if (dr["DescrAbbrev"] != DBNull.Value)
                    {
                        tni.DescrAbbrev = dr["DescrAbbrev"].ToString().Trim();
                    }
                    if (dr["CodFarmaco"] != DBNull.Value)
                    {
                        tni.CodFarmaco = dr["CodFarmaco"].ToString().Trim();
                    }
                    if (dr["PrincAttivo"] != DBNull.Value)
                    {
                        tni.PrincAttivo = dr["PrincAttivo"].ToString().Trim();
                    }
                    if (dr["VisPer"] != DBNull.Value)
                    {
                        tni.VisPer = Convert.ToInt16(dr["VisPer"]);
                    }
                    if (dr["DataAgg"] != DBNull.Value)
                    {
                        // DataAgg is kept nullable here; EseguiBonificaFarmaci002 writes this
                        // value, and repair 1 copies it when it rebuilds a row.
                        tni.DataAgg = (DateTime?)dr["DataAgg"];
                    }
                    if (dr["TipoMov"] != DBNull.Value)
                    {
                        tni.TipoMov = dr["TipoMov"].ToString().Trim();
                    }
                    if (dr["UM"] != DBNull.Value)
                    {
                        tni.UM = dr["UM"].ToString().Trim();
                    }
                    if (dr["CodPA"] != DBNull.Value)
                    {
                        tni.CodPA = dr["CodPA"].ToString().Trim();
                    }
                }
            }
            return tni;
        }

        /// <summary>
        /// Controlla la presenza della tabella FarmaciNote2 nel db SSPPP
        /// se non presente viene creata.
        /// </summary>
        private void CheckTabellaFarmaciNote2()
        {
            try
            {
                if (!dbInterface.CheckTabellaFarmaciNote2())
                {
                    dbInterface.CreaTabellaFarmaciNote2();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza della tabella FarmaciAggLog nel db SSPPP
        /// se non presente viene creata.
        /// </summary>
        private void CheckTabellaFarmaciAggLog()
        {
            try
            {
                if (!dbInterface.CheckTabellaFarmaciAggLog())
                {
                    dbInterface.CreaTabellaFarmaciAggLog();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza del campo IdLogin nel db SSPPP
        /// se non presente viene creata.
        /// </summary>
        private void CheckCampoIdLogin()
        {
            try
            {
                if (!dbInterface.CheckCampoIdLogin())
                {
                    dbInterface.CreaCampoIdLogin();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza del campo DataInputAgg per le tabella Farmaci e FarmaciDiabete
        /// se non presente le crea.
        /// </summary>
        private void CheckCampiDataInput()
        {
            try
            {
                // The same column is added to Farmaci and to FarmaciDiabete, each table checked on
                // its own, so a database that already has one of them gets only the other.
                if (!dbInterface.CheckCampoDataInputAgg("Farmaci"))
                {
                    dbInterface.CreaCampoDataInputAgg("Farmaci");
                }
                
                if (!dbInterface.CheckCampoDataInputAgg("FarmaciDiabete"))
                {
                    dbInterface.CreaCampoDataInputAgg("FarmaciDiabete");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza del campo CodGE per le tabella Farmaci e FarmaciDiabete
        /// se non presente le crea.
        /// </summary>
        private void CheckCampiCodGE()
        {
            try
            {
                if (!dbInterface.CheckCampoCodGE("Farmaci"))
                {
                    dbInterface.CreaCampoCodGE("Farmaci");
                }

                if (!dbInterface.CheckCampoCodGE("FarmaciDiabete"))
                {
                    dbInterface.CreaCampoCodGE("FarmaciDiabete");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza delle tabelle per il log delle attività di aggiornamento.
        /// Se non presenti le crea.
        /// </summary>
        private void CheckTabelleLogAggiornamento()
        {
            try
            {
                // The log tables are created together inside a transaction, which is rolled back
                // on failure before the error is rethrown and ends the run.
                if (!dbInterface.CheckTabellaAggFarmaci())
                {
                    dbInterface.BeginTransaction();

                    dbInterface.CreaTabelleLogAggiornamento();

                    dbInterface.CommitTransaction();
                }
            }
            catch
            {
                dbInterface.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza del campi DosaggioFisso e MultiDosaggio
        /// </summary>
        private void CheckCampiDosaggioFisso_MultiDosaggio()
        {
            try
            {
                // DosaggioFisso and MultiDosaggio are needed both in FarmaciDiabete and in its
                // history table AggFarmaciDiabeteDati, since history rows copy the diabetes drug.
                if (!dbInterface.CheckCampiDosaggioFisso_MultiDosaggio("FarmaciDiabete"))
                {
                    dbInterface.CreaCampiDosaggioFisso_MultiDosaggio("FarmaciDiabete");
                }

                if (!dbInterface.CheckCampiDosaggioFisso_MultiDosaggio("AggFarmaciDiabeteDati"))
                {
                    dbInterface.CreaCampiDosaggioFisso_MultiDosaggio("AggFarmaciDiabeteDati");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Controlla la presenza del campo ExtraInfo
        /// </summary>
        private void CheckCampoExtraInfo()
        {
            try
            {
                // ExtraInfo is added to both history tables; the Farmaci, FarmaciDiabete and
                // out-of-trade insulin steps write it, and CheckLogAggiornamento tests for its
                // presence in AggFarmaciDati.
                if (!dbInterface.CheckCampoExtraInfo("AggFarmaciDati"))
                {
                    dbInterface.CreaCampoExtraInfo("AggFarmaciDati");
                }
                if (!dbInterface.CheckCampoExtraInfo("AggFarmaciDiabeteDati"))
                {
                    dbInterface.CreaCampoExtraInfo("AggFarmaciDiabeteDati");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella Farmaci ATC
        /// </summary>
        private bool AggiornaFarmaciATC()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento Farmaci ATC.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento Farmaci ATC.", "FarmaciATC");

                // Incremental load: the latest DataAgg already in the client table, together with
                // the highest code stored on that date, marks where the previous load stopped. The
                // Access reader is then queried with that date.
                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("FarmaciATC");
                // The highest CodiceATC among the rows carrying the latest DataAgg; rows with that
                // date and a code not above it are treated as already loaded.
                string maxCodiceString = dbInterface.GetMaxCodiceString("CodiceATC", "FarmaciATC", dataAggiornamento);
                List<TabAtcGmp> lista = GetListaTabAtcGmp(dataAggiornamento);
                FarmaciATC farmaciATC = null;

                // A null or empty list still counts as success; no transaction is opened and only
                // the start and end messages are written.
                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento Farmaci ATC");

                    // One transaction per step, so the step's rows are committed together or not
                    // at all.
                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    // Dividing by count plus one keeps the bar just short of 100: with 4 rows the
                    // last update reports 4 * 100 / 5 = 80.
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        // Checked once per row; a stop request throws here, and the outer catch
                        // rolls the open transaction back before rethrowing.
                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        // Progress is reported before the row is applied, so the first row already
                        // shows 1 / (count + 1).
                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            farmaciATC = new FarmaciATC
                            {
                                CodiceATC = lista[i].CodAtcGmo,
                                Descrizione = lista[i].Descrizione,
                                DataAgg = lista[i].DataAgg,
                                Annullato = lista[i].Annullato
                            };

                            // Already-loaded rows are skipped: the same DataAgg as the stored
                            // maximum and a code not above the stored maximum by string.Compare,
                            // which compares by culture. With maximum "B05", a row on that date
                            // with "A10" is skipped and one with "C01" is applied.
                            if (farmaciATC.DataAgg == dataAggiornamento && string.Compare(farmaciATC.CodiceATC, maxCodiceString) <= 0)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaFarmaciATC(farmaciATC);
                                    break;
                                case "I":
                                    dbInterface.InserisciFarmaciATC(farmaciATC);
                                    break;
                                case "V":
                                    // For an annulled V row (Annullato -1) the existing row is
                                    // deleted first, so the update that follows finds nothing and
                                    // the row is inserted afresh carrying the annulled flag.
                                    if (farmaciATC.Annullato == -1)
                                    {
                                        dbInterface.EliminaFarmaciATC(farmaciATC.CodiceATC);
                                    }
                                    if (dbInterface.AggiornaFarmaciATC(farmaciATC) == 0)
                                    {
                                        dbInterface.InserisciFarmaciATC(farmaciATC);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on any row rolls back the whole step, logs the offending
                            // record as JSON and sets Errore. Rows applied earlier in this step
                            // are lost, while earlier steps stay committed.
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciATC", farmaciATC);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciATC: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    // Commit happens only after the last row, so a cancel or error in the loop
                    // leaves this table as it was before the step.
                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento Farmaci ATC.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento Farmaci ATC.", "FarmaciATC");

                return true;
            }
            catch (OperationCanceledException)
            {
                // On cancellation the step's transaction is rolled back before the exception
                // reaches StartAggiornamentoInternal, which ends the run quietly.
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                // Errors outside the row loop, such as in the maximum queries or the Access read,
                // are logged without a record and set Errore.
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciATC");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciATC: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access AtcGmp
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabAtcGmp> GetListaTabAtcGmp(DateTime dataAggiornamento)
        {
            List<TabAtcGmp> lista = null;
            TabAtcGmp tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabAtcGmp(dataAggiornamento))
            {
                // Returns null, not an empty list, when Access returns no rows; every caller tests
                // for null before reading Count.
                if (dr.HasRows)
                {
                    lista = new List<TabAtcGmp>();
                    while (dr.Read())
                    {
                        tab = new TabAtcGmp
                        {
                            CodAtcGmo = dr["CodAtcGmo"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"])
                        };
                        // Description, TipoMov and DataAgg are optional in Access and stay null
                        // when missing; a null TipoMov later makes the row fail in the step.
                        if (dr["Descrizione"] != DBNull.Value)
                        {
                            tab.Descrizione = dr["Descrizione"].ToString().Trim();
                        }
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella Farmaci Ditte
        /// </summary>
        private bool AggiornaFarmaciDitte()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento Farmaci Ditte.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento Farmaci Ditte.", "FarmaciDitte");

                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("FarmaciDitte");
                string maxCodiceString = dbInterface.GetMaxCodiceString("CodDitta", "FarmaciDitte", dataAggiornamento);
                // Access rows for companies, read from the date of the latest stored row onward as
                // the query decides.
                List<TabDitte> lista = GetListaTabDitte(dataAggiornamento);
                FarmaciDitte farmaciDitte = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento Farmaci Ditte");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    // New company ids are allocated by counting up from the client's current
                    // maximum: with a maximum of 40, the next two inserts get 41 and 42. The
                    // counter lives only inside this step and is rolled back with it.
                    int idDitta = dbInterface.GetMaxIdDitta();
                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            farmaciDitte = new FarmaciDitte
                            {
                                CodDitta = lista[i].CodDitta,
                                Descrizione = lista[i].Descrizione,
                                DataAgg = lista[i].DataAgg,
                                Annullato = lista[i].Annullato
                            };

                            if (farmaciDitte.DataAgg == dataAggiornamento && string.Compare(farmaciDitte.CodDitta, maxCodiceString) <= 0)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaFarmaciDitte(farmaciDitte);
                                    break;
                                case "I":
                                    if (dbInterface.CheckFarmaciDitte(farmaciDitte.CodDitta) == 0)
                                    {
                                        farmaciDitte.IdDitta = ++idDitta;
                                        dbInterface.InserisciFarmaciDitte(farmaciDitte);
                                    }
                                    break;
                                case "V":
                                    // A V row updates by code and, when no row matched, is
                                    // inserted with the next id.
                                    if (dbInterface.AggiornaFarmaciDitte(farmaciDitte) == 0)
                                    {
                                        farmaciDitte.IdDitta = ++idDitta;
                                        dbInterface.InserisciFarmaciDitte(farmaciDitte);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDitte", farmaciDitte);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciDitte: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento Farmaci Ditte.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento Farmaci Ditte.", "FarmaciDitte");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDitte");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciDitte: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access Ditte
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabDitte> GetListaTabDitte(DateTime dataAggiornamento)
        {
            List<TabDitte> lista = null;
            TabDitte tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabDitte(dataAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabDitte>();
                    while (dr.Read())
                    {
                        // Description and Annullato are read without null checks here, so each
                        // Access company row must carry both.
                        tab = new TabDitte
                        {
                            CodDitta = dr["CodDitta"].ToString().Trim(),
                            Descrizione = dr["Descrizione"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"])
                        };
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella Farmaci note
        /// </summary>
        private bool AggiornaFarmaciNote()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento note farmaci.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento note farmaci.", "FarmaciNote");

                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("FarmaciNote");
                string maxCodiceString = dbInterface.GetMaxCodiceString("CodNota", "FarmaciNote", dataAggiornamento);
                List<TabNoteFarmaco> lista = GetListaTabNoteFarmaco(dataAggiornamento);
                FarmaciNote farmaciNote = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento note farmaci");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // The note text is split over Dati1 and Dati2 in Access and joined
                            // here with no separator; a null part counts as empty in the
                            // concatenation.
                            farmaciNote = new FarmaciNote
                            {
                                CodNota = lista[i].CodNota,
                                Descrizione = lista[i].Dati1 + lista[i].Dati2,
                                DataAgg = lista[i].DataAgg,
                                Annullato = lista[i].Annullato
                            };

                            if (farmaciNote.DataAgg == dataAggiornamento && string.Compare(farmaciNote.CodNota, maxCodiceString) <= 0)
                            {
                                continue;
                            }

                            // Same three change types as the other reference tables: annul,
                            // insert, or update with an insert when nothing was updated.
                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaFarmaciNote(farmaciNote);
                                    break;
                                case "I":
                                    dbInterface.InserisciFarmaciNote(farmaciNote);
                                    break;
                                case "V":
                                    if (dbInterface.AggiornaFarmaciNote(farmaciNote) == 0)
                                    {
                                        dbInterface.InserisciFarmaciNote(farmaciNote);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciNote", farmaciNote);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciNote: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento note farmaci.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento note farmaci.", "FarmaciNote");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciNote");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciNote: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access NoteFarmaco
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabNoteFarmaco> GetListaTabNoteFarmaco(DateTime dataAggiornamento)
        {
            List<TabNoteFarmaco> lista = null;
            TabNoteFarmaco tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabNoteFarmaco(dataAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabNoteFarmaco>();
                    while (dr.Read())
                    {
                        tab = new TabNoteFarmaco
                        {
                            CodNota = dr["CodNota"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"])
                        };
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }
                        // Dati1 and Dati2 are kept separately here and joined by
                        // AggiornaFarmaciNote.
                        if (dr["Dati1"] != DBNull.Value)
                        {
                            tab.Dati1 = dr["Dati1"].ToString().Trim();
                        }
                        if (dr["Dati2"] != DBNull.Value)
                        {
                            tab.Dati2 = dr["Dati2"].ToString().Trim();
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella Farmaci PA (principi attivi)
        /// </summary>
        private bool AggiornaFarmaciPA()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento principi attivi.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento principi attivi.", "FarmaciPA");

                // Active ingredients resume from the latest DataAgg and the highest CodPA stored
                // on that date, as for the ATC step.
                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("FarmaciPA");
                string maxCodiceString = dbInterface.GetMaxCodiceString("CodPA", "FarmaciPA", dataAggiornamento);
                List<TabPrincipioAttivo> lista = GetListaTabPrincipioAttivo(dataAggiornamento);
                FarmaciPA farmaciPA = null;
                Farmaci farmaci = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento principi attivi");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;
                    int numRowsAffectedFarmaci = 0;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            farmaciPA = new FarmaciPA
                            {
                                CodPA = lista[i].CodPA,
                                Descrizione = lista[i].Descrizione,
                                DataAgg = lista[i].DataAgg,
                                Annullato = lista[i].Annullato
                            };

                            if (farmaciPA.DataAgg == dataAggiornamento && string.Compare(farmaciPA.CodPA, maxCodiceString) <= 0)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaFarmaciPA(farmaciPA);
                                    break;
                                case "I":
                                    // A successful insert is mirrored into Farmaci as a
                                    // pseudo-drug: Codice is "PA_" plus the code, IdFarm the code
                                    // as a number, class C and in trade. CodPA "00123" gives
                                    // Codice "PA_00123" and IdFarm 123; a non-numeric code makes
                                    // int.Parse throw and the step fail.
                                    if (dbInterface.InserisciFarmaciPA(farmaciPA) > 0)
                                    {
                                        //inserisco il principio attivo anche nella tabella Farmaci
                                        farmaci = new Farmaci
                                        {
                                            Codice = "PA_" + farmaciPA.CodPA,
                                            Descrizione = farmaciPA.Descrizione,
                                            Commercio = "S",
                                            Classe = "C",
                                            CodPA = farmaciPA.CodPA,
                                            IdFarm = int.Parse(farmaciPA.CodPA),
                                            Annullato = farmaciPA.Annullato,
                                            DataAgg = farmaciPA.DataAgg
                                        };

                                        // Update first and insert only when no row changed, so the
                                        // mirror row ends up existing once whether or not it was
                                        // there before.
                                        numRowsAffectedFarmaci = dbInterface.AggiornaFarmaci(farmaci);
                                        if (numRowsAffectedFarmaci == 0)
                                        {
                                            dbInterface.InserisciFarmaci(farmaci);
                                        }
                                    }
                                    break;
                                case "V":
                                    // A V row updates the active ingredient or inserts it when
                                    // nothing was updated, then mirrors it into Farmaci only if
                                    // one of those calls touched a row.
                                    numRowsAffectedFarmaci = dbInterface.AggiornaFarmaciPA(farmaciPA);
                                    if (numRowsAffectedFarmaci == 0)
                                    {
                                        numRowsAffectedFarmaci = dbInterface.InserisciFarmaciPA(farmaciPA);
                                    }
                                    // The count from the PA write decides the mirroring, and the
                                    // variable is then reused for the Farmaci write.
                                    if (numRowsAffectedFarmaci > 0)
                                    {
                                        //aggiorno il principio attivo anche nella tabella Farmaci
                                        farmaci = new Farmaci
                                        {
                                            Codice = "PA_" + farmaciPA.CodPA,
                                            Descrizione = farmaciPA.Descrizione,
                                            Commercio = "S",
                                            Classe = "C",
                                            CodPA = farmaciPA.CodPA,
                                            IdFarm = int.Parse(farmaciPA.CodPA),
                                            Annullato = farmaciPA.Annullato,
                                            DataAgg = farmaciPA.DataAgg
                                        };

                                        numRowsAffectedFarmaci = dbInterface.AggiornaFarmaci(farmaci);
                                        if (numRowsAffectedFarmaci == 0)
                                        {
                                            dbInterface.InserisciFarmaci(farmaci);
                                        }
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciPA", farmaciPA);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciPA: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento principi attivi.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento principi attivi.", "FarmaciPA");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciPA");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciPA: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access PrincipioAttivo
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabPrincipioAttivo> GetListaTabPrincipioAttivo(DateTime dataAggiornamento)
        {
            List<TabPrincipioAttivo> lista = null;
            TabPrincipioAttivo tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabPrincipioAttivo(dataAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabPrincipioAttivo>();
                    while (dr.Read())
                    {
                        tab = new TabPrincipioAttivo
                        {
                            CodPA = dr["CodPA"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"])
                        };
                        if (dr["Descrizione"] != DBNull.Value)
                        {
                            tab.Descrizione = dr["Descrizione"].ToString().Trim();
                        }
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella Farmaci
        /// </summary>
        private bool AggiornaFarmaci(int idAggiornamento)
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci.", "Farmaci");

                // Farmaci has its own maximum queries: the latest DataAgg and the highest IdFarm
                // on that date, so rows here are skipped by numeric id rather than by code.
                DateTime dataAggiornamento = dbInterface.GetMaxDataAggFarmaci();
                // The highest IdFarm among the rows carrying the latest DataAgg; it is the skip
                // threshold for rows with that same date.
                int idMaxFarmaco = dbInterface.GetMaxIdFarmaco(dataAggiornamento);
                List<TabFarmaci> lista = GetListaTabFarmaci(dataAggiornamento);
                Farmaci farmaci = null;
                Farmaci oldFarmaco = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            farmaci = new Farmaci
                            {
                                Codice = lista[i].CodProdotto,
                                Descrizione = lista[i].Descrizione,
                                Prezzo = lista[i].PrezzoEuro,
                                Commercio = lista[i].Commercio,
                                Classe = lista[i].Classe,
                                CodPA = lista[i].CodPA,
                                CodDittaProd = lista[i].CodDittaProd,
                                CodNote = lista[i].CodNote,
                                CodiceATC = lista[i].CodAtcGmpProd,
                                IdFarm = lista[i].IdEt,
                                DataAgg = lista[i].DataAggFenlevel,
                                Annullato = lista[i].Annullato
                            };

                            // The stored maximum is cut to its date before comparing; with maximum
                            // id 500 on that date, rows dated the same day with IdFarm up to 500
                            // are skipped.
                            if (farmaci.DataAgg == dataAggiornamento.Date && farmaci.IdFarm <= idMaxFarmaco)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    // For A and V the current client row is read before it changes
                                    // and written to the history with IsNew 0, so each change
                                    // leaves a before row and an after row under this update's id.
                                    oldFarmaco = GetFarmaco(farmaci.IdFarm);
                                    if (oldFarmaco != null)
                                    {
                                        oldFarmaco.IdAggiornamento = idAggiornamento;
                                        oldFarmaco.IsNew = 0;
                                        oldFarmaco.TipoMov = "A";
                                        dbInterface.InserisciAggFarmaciDati(oldFarmaco);
                                    }
                                    // The annulled drug is then written as the after row, with
                                    // IsNew 1 and TipoMov A.
                                    dbInterface.AnnullaFarmaci(farmaci);
                                    farmaci.IdAggiornamento = idAggiornamento;
                                    farmaci.IsNew = 1;
                                    farmaci.TipoMov = "A";
                                    dbInterface.InserisciAggFarmaciDati(farmaci);
                                    break;
                                case "I":
                                    dbInterface.InserisciFarmaci(farmaci);
                                    farmaci.IdAggiornamento = idAggiornamento;
                                    farmaci.IsNew = 1;
                                    farmaci.TipoMov = "I";
                                    // A new drug already in trade (Commercio S) is flagged
                                    // ExtraInfo 1 in its history row.
                                    if (farmaci.Commercio == "S")
                                    {
                                        farmaci.ExtraInfo = 1;//farmaco immesso in commercio
                                    }
                                    dbInterface.InserisciAggFarmaciDati(farmaci);
                                    break;
                                case "V":
                                    oldFarmaco = GetFarmaco(farmaci.IdFarm);
                                    if (oldFarmaco != null)
                                    {
                                        oldFarmaco.IdAggiornamento = idAggiornamento;
                                        oldFarmaco.IsNew = 0;
                                        oldFarmaco.TipoMov = "V";
                                        dbInterface.InserisciAggFarmaciDati(oldFarmaco);
                                    }
                                    // If the update touched no row the drug is inserted instead
                                    // and flagged 1 when in trade; otherwise only a change of
                                    // Commercio between the old and new values sets ExtraInfo.
                                    if (dbInterface.AggiornaFarmaci(farmaci) == 0)
                                    {
                                        dbInterface.InserisciFarmaci(farmaci);
                                        if (farmaci.Commercio == "S")
                                        {
                                            farmaci.ExtraInfo = 1;//farmaco immesso in commercio
                                        }
                                    }
                                    else if (oldFarmaco != null)
                                    {
                                        // N to S gives 1 (entered the market) and S to N gives 2
                                        // (withdrawn); any other pair leaves ExtraInfo unset.
                                        if (oldFarmaco.Commercio == "N" && farmaci.Commercio == "S")
                                        {
                                            farmaci.ExtraInfo = 1;//farmaco immesso in commercio 
                                        }
                                        else if (oldFarmaco.Commercio == "S" && farmaci.Commercio == "N")
                                        {
                                            farmaci.ExtraInfo = 2;//farmaco tolto da commercio 
                                        }
                                    }

                                    // The after row is written for every V, whether the drug was
                                    // updated or inserted.
                                    farmaci.IdAggiornamento = idAggiornamento;
                                    farmaci.IsNew = 1;
                                    farmaci.TipoMov = "V";
                                    dbInterface.InserisciAggFarmaciDati(farmaci);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci", farmaci);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaci: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci.", "Farmaci");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaci: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access ProdottiSanitari
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabFarmaci> GetListaTabFarmaci(DateTime dataAggiornamento)
        {
            List<TabFarmaci> lista = null;
            TabFarmaci tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabFarmaci(dataAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabFarmaci>();
                    while (dr.Read())
                    {
                        tab = new TabFarmaci
                        {
                            CodProdotto = dr["CodProdotto"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"])
                        };
                        if (dr["Descrizione"] != DBNull.Value)
                        {
                            tab.Descrizione = dr["Descrizione"].ToString().Trim();
                        }
                        // PrezzoEuro becomes the Prezzo of the client drug; a missing price stays
                        // at the type default.
                        if (dr["PrezzoEuro"] != DBNull.Value)
                        {
                            tab.PrezzoEuro = Convert.ToDecimal(dr["PrezzoEuro"]);
                        }
                        if (dr["CodDittaProd"] != DBNull.Value)
                        {
                            tab.CodDittaProd = dr["CodDittaProd"].ToString().Trim();
                        }
                        if (dr["CodAtcGmpProd"] != DBNull.Value)
                        {
                            tab.CodAtcGmpProd = dr["CodAtcGmpProd"].ToString().Trim();
                        }
                        if (dr["CommercioStato"] != DBNull.Value)
                        {
                            tab.CommercioStato = dr["CommercioStato"].ToString().Trim();
                        }
                        if (dr["Commercio"] != DBNull.Value)
                        {
                            tab.Commercio = dr["Commercio"].ToString().Trim();
                        }
                        if (dr["Classe"] != DBNull.Value)
                        {
                            tab.Classe = dr["Classe"].ToString().Trim();
                        }
                        if (dr["CodNote"] != DBNull.Value)
                        {
                            tab.CodNote = dr["CodNote"].ToString().Trim();
                        }
                        if (dr["CodPA"] != DBNull.Value)
                        {
                            tab.CodPA = dr["CodPA"].ToString().Trim();
                        }
                        // DataAggFenlevel is the date this step compares with the stored maximum.
                        if (dr["DataAggFenlevel"] != DBNull.Value)
                        {
                            tab.DataAggFenlevel = (DateTime?)dr["DataAggFenlevel"];
                        }
                        if (dr["IdEt"] != DBNull.Value)
                        {
                            tab.IdEt = Convert.ToInt32(dr["IdEt"]);
                        }
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella FarmaciDiabete
        /// </summary>
        private bool AggiornaFarmaciDiabete(int idAggiornamento)
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci diabete.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci diabete.", "FarmaciDiabete");

                // Uses the diabetes-specific maximum date and id queries, with the same skip rule
                // as the Farmaci step.
                DateTime dataAggiornamento = dbInterface.GetMaxDataAggFarmaciDiabete();
                int idMaxFarmaco = dbInterface.GetMaxIdFarmacoDiabete(dataAggiornamento);
                List<TabNomiInsuline> lista = GetListaTabNomiInsuline(dataAggiornamento);
                FarmaciDiabete farmaciDiabete = null;
                FarmaciDiabete oldFarmaco = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci diabete");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // Dosage limits ValMin, ValMax and ValQuantum are copied only by this
                            // step; repair 1 does not set them when it rebuilds a row.
                            farmaciDiabete = new FarmaciDiabete
                            {
                                IdFarm = lista[i].IDIns,
                                Descr = lista[i].Descr,
                                TipoIns = lista[i].TipoIns,
                                Visibile = lista[i].Visibile,
                                Ordine = lista[i].Ordine,
                                DescrAbbrev = lista[i].DescrAbbrev,
                                CodFarmaco = lista[i].CodFarmaco,
                                PrincAttivo = lista[i].PrincAttivo,
                                VisPer = lista[i].VisPer == null ? (int?)null : lista[i].VisPer.Value,
                                DataAgg = lista[i].DataAgg,
                                UM = lista[i].UM,
                                CodPA = lista[i].CodPA,
                                ValMin = lista[i].ValMin,
                                ValMax = lista[i].ValMax,
                                ValQuantum = lista[i].ValQuantum
                            };

                            // Same rule as Farmaci: rows with the stored maximum date and an
                            // IdFarm not above the stored maximum are skipped.
                            if (farmaciDiabete.DataAgg == dataAggiornamento.Date && farmaciDiabete.IdFarm <= idMaxFarmaco)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "I":
                                    dbInterface.InserisciFarmaciDiabete(farmaciDiabete);
                                    farmaciDiabete.IdAggiornamento = idAggiornamento;
                                    farmaciDiabete.IsNew = 1;
                                    farmaciDiabete.TipoMov = "I";
                                    // For insulins Visibile -1 is the value that sets ExtraInfo 1
                                    // on insert, in the way Commercio S does for drugs.
                                    if (farmaciDiabete.Visibile == -1)
                                    {
                                        farmaciDiabete.ExtraInfo = 1;//farmaco immesso in commercio
                                    }
                                    dbInterface.InserisciAggFarmaciDiabeteDati(farmaciDiabete);
                                    break;
                                case "V":
                                    oldFarmaco = GetFarmacoDiabete(farmaciDiabete.IdFarm);
                                    if (oldFarmaco != null)
                                    {
                                        oldFarmaco.IdAggiornamento = idAggiornamento;
                                        oldFarmaco.IsNew = 0;
                                        oldFarmaco.TipoMov = "V";
                                        dbInterface.InserisciAggFarmaciDiabeteDati(oldFarmaco);
                                    }
                                    // Unlike the Farmaci step, a V that updates an existing row
                                    // never sets ExtraInfo; only a V that falls back to an insert
                                    // can get 1.
                                    if (dbInterface.AggiornaFarmaciDiabete(farmaciDiabete) == 0)
                                    {
                                        dbInterface.InserisciFarmaciDiabete(farmaciDiabete);
                                        if (farmaciDiabete.Visibile == -1)
                                        {
                                            farmaciDiabete.ExtraInfo = 1;//farmaco immesso in commercio
                                        }
                                    }
                                    // The after row is always written for V, carrying the update
                                    // id and IsNew 1.
                                    farmaciDiabete.IdAggiornamento = idAggiornamento;
                                    farmaciDiabete.IsNew = 1;
                                    farmaciDiabete.TipoMov = "V";
                                    dbInterface.InserisciAggFarmaciDiabeteDati(farmaciDiabete);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete", farmaciDiabete);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciDiabete: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci diabete.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci diabete.", "FarmaciDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciDiabete: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access NomiInsuline
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabNomiInsuline> GetListaTabNomiInsuline(DateTime dataAggiornamento, bool forCheck = false)
        {
            List<TabNomiInsuline> lista = null;
            TabNomiInsuline tab = null;
            // forCheck is passed through to the Access query; the TipoIns repair calls this with
            // DateTime.MinValue and true.
            using (DbDataReader dr = dbFarmaci.GetListaTabNomiInsuline(dataAggiornamento, forCheck))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabNomiInsuline>();
                    while (dr.Read())
                    {
                        tab = new TabNomiInsuline
                        {
                            IDIns = Convert.ToInt32(dr["IDIns"]),
                            Descr = dr["Descr"].ToString().Trim(),
                            Visibile = Convert.ToInt16(dr["Visibile"])
                        };
                        if (dr["TipoIns"] != DBNull.Value)
                        {
                            tab.TipoIns = Convert.ToInt16(dr["TipoIns"]);
                        }
                        if (dr["Ordine"] != DBNull.Value)
                        {
                            tab.Ordine = Convert.ToInt16(dr["Ordine"]);
                        }
                        if (dr["DescrAbbrev"] != DBNull.Value)
                        {
                            tab.DescrAbbrev = dr["DescrAbbrev"].ToString().Trim();
                        }
                        if (dr["CodFarmaco"] != DBNull.Value)
                        {
                            tab.CodFarmaco = dr["CodFarmaco"].ToString().Trim();
                        }
                        if (dr["PrincAttivo"] != DBNull.Value)
                        {
                            tab.PrincAttivo = dr["PrincAttivo"].ToString().Trim();
                        }
                        if (dr["VisPer"] != DBNull.Value)
                        {
                            tab.VisPer = Convert.ToInt16(dr["VisPer"]);
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["UM"] != DBNull.Value)
                        {
                            tab.UM = dr["UM"].ToString().Trim();
                        }
                        if (dr["CodPA"] != DBNull.Value)
                        {
                            tab.CodPA = dr["CodPA"].ToString().Trim();
                        }
                        if (dr["ValMin"] != DBNull.Value)
                        {
                            // Dosage limits are converted to single precision before being copied
                            // into FarmaciDiabete.
                            tab.ValMin = Convert.ToSingle(dr["ValMin"]);
                        }
                        if (dr["ValMax"] != DBNull.Value)
                        {
                            tab.ValMax = Convert.ToSingle(dr["ValMax"]);
                        }
                        if (dr["ValQuantum"] != DBNull.Value)
                        {
                            tab.ValQuantum = Convert.ToSingle(dr["ValQuantum"]);
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella FarmaciDiabeteTipi.
        /// </summary>
        private bool AggiornaFarmaciDiabeteTipi()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci diabete tipi.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci diabete tipi.", "FarmaciDiabeteTipi");

                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("FarmaciDiabeteTipi");
                // The skip threshold here is the highest TipoIns stored with the latest DataAgg.
                int dataAggiornamentoInt = dbInterface.GetMaxCodiceInt32("TipoIns", "FarmaciDiabeteTipi", dataAggiornamento);
                List<TabTipiInsuline> lista = GetListaTabTipiInsuline(dataAggiornamento);
                FarmaciDiabeteTipi farmaciDiabeteTipi = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci diabete tipi");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            farmaciDiabeteTipi = new FarmaciDiabeteTipi
                            {
                                TipoIns = lista[i].TipoIns,
                                Descrizione = lista[i].Descrizione,
                                Condizione = lista[i].Condizione,
                                codATC = lista[i].CodATC,
                                DataAgg = lista[i].DataAgg
                            };

                            // Types carrying the stored maximum date and a TipoIns not above the
                            // threshold are skipped.
                            if (farmaciDiabeteTipi.DataAgg == dataAggiornamento && farmaciDiabeteTipi.TipoIns <= dataAggiornamentoInt)
                            {
                                continue;
                            }

                            // Insulin types follow the same annul, insert, or update-then-insert
                            // pattern as the other reference tables.
                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaFarmaciDiabeteTipi(farmaciDiabeteTipi);
                                    break;
                                case "I":
                                    dbInterface.InserisciFarmaciDiabeteTipi(farmaciDiabeteTipi);
                                    break;
                                case "V":
                                    if (dbInterface.AggiornaFarmaciDiabeteTipi(farmaciDiabeteTipi) == 0)
                                    {
                                        dbInterface.InserisciFarmaciDiabeteTipi(farmaciDiabeteTipi);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabeteTipi", farmaciDiabeteTipi);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciDiabeteTipi: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci diabete tipi.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci diabete tipi.", "FarmaciDiabeteTipi");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabeteTipi");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciDiabeteTipi: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access FarmaciDiabeteTipi
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabTipiInsuline> GetListaTabTipiInsuline(DateTime dataAggiornamento, bool forCheck = false)
        {
            List<TabTipiInsuline> lista = null;
            TabTipiInsuline tab = null;
            // The same reader also serves CheckPreAggiornamentoInternal, which passes
            // DateTime.MinValue and true to get every type.
            using (DbDataReader dr = dbFarmaci.GetListaTabTipiInsuline(dataAggiornamento, forCheck))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabTipiInsuline>();
                    while (dr.Read())
                    {
                        tab = new TabTipiInsuline
                        {
                            TipoIns = Convert.ToInt16(dr["TipoIns"])
                        };
                        if (dr["Descrizione"] != DBNull.Value)
                        {
                            tab.Descrizione = dr["Descrizione"].ToString().Trim();
                        }
                        if (dr["Condizione"] != DBNull.Value)
                        {
                            tab.Condizione = dr["Condizione"].ToString().Trim();
                        }
                        if (dr["CodATC"] != DBNull.Value)
                        {
                            tab.CodATC = dr["CodATC"].ToString().Trim();
                        }
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella PresidiDiabete
        /// </summary>
        private bool AggiornaPresidiDiabete()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento presidi.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento presidi.", "PresidiDiabete");

                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("PresidiDiabete");
                // Supplies are skipped by IdProdotto, the highest stored with the latest DataAgg.
                int idMaxFarmaco = dbInterface.GetMaxCodiceInt32("IdProdotto", "PresidiDiabete", dataAggiornamento);
                List<TabPresidi> lista = GetListaTabPresidi(dataAggiornamento);
                PresidiDiabete presidiDiabete = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento presidi");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // Only the listed fields reach PresidiDiabete; the other columns read
                            // into TabPresidi are not copied.
                            presidiDiabete = new PresidiDiabete
                            {
                                IdProdotto = lista[i].IdProdotto,
                                Descrizione = lista[i].Descrizione,
                                Visibile = lista[i].Visibile,
                                Prezzo = lista[i].Prezzo,
                                Codice = lista[i].Codice,
                                Confezione = lista[i].Confezione,
                                CodiceATC = lista[i].CodiceATC,
                                Commercio = lista[i].Commercio,
                                Annullato = lista[i].Annullato,
                                DataAgg = lista[i].DataAgg,
                                CodFarmaco = lista[i].CodFarmaco,
                                CodDittaProd = lista[i].CodDittaProd
                            };

                            if (presidiDiabete.DataAgg == dataAggiornamento && presidiDiabete.IdProdotto <= idMaxFarmaco)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaPresidiDiabete(presidiDiabete);
                                    break;
                                case "I":
                                    dbInterface.InserisciPresidiDiabete(presidiDiabete);
                                    break;
                                case "V":
                                    if (dbInterface.AggiornaPresidiDiabete(presidiDiabete) == 0)
                                    {
                                        dbInterface.InserisciPresidiDiabete(presidiDiabete);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "PresidiDiabete", presidiDiabete);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaPresidiDiabete: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento presidi.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento presidi.", "PresidiDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "PresidiDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaPresidiDiabete: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access Presidi
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TabPresidi> GetListaTabPresidi(DateTime dataAggiornamento)
        {
            List<TabPresidi> lista = null;
            TabPresidi tab = null;
            // CentroCosto, Costo, Giacenza, LottoMinimo and PrimoInserimento are read into
            // TabPresidi but AggiornaPresidiDiabete does not copy them.
            using (DbDataReader dr = dbFarmaci.GetListaTabPresidi(dataAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<TabPresidi>();
                    while (dr.Read())
                    {
                        tab = new TabPresidi
                        {
                            IdProdotto = Convert.ToInt32(dr["IdProdotto"])
                        };
                        if (dr["Descrizione"] != DBNull.Value)
                        {
                            tab.Descrizione = dr["Descrizione"].ToString().Trim();
                        }
                        if (dr["Visibile"] != DBNull.Value)
                        {
                            tab.Visibile = Convert.ToInt16(dr["Visibile"]);
                        }
                        if (dr["Prezzo"] != DBNull.Value)
                        {
                            tab.Prezzo = Convert.ToDecimal(dr["Prezzo"]);
                        }
                        if (dr["Codice"] != DBNull.Value)
                        {
                            tab.Codice = dr["Codice"].ToString().Trim();
                        }
                        if (dr["CentroCosto"] != DBNull.Value)
                        {
                            tab.CentroCosto = dr["CentroCosto"].ToString().Trim();
                        }
                        if (dr["Costo"] != DBNull.Value)
                        {
                            tab.Costo = Convert.ToDecimal(dr["Costo"]);
                        }
                        if (dr["Confezione"] != DBNull.Value)
                        {
                            tab.Confezione = Convert.ToInt16(dr["Confezione"]);
                        }
                        if (dr["Giacenza"] != DBNull.Value)
                        {
                            tab.Giacenza = Convert.ToInt16(dr["Giacenza"]);
                        }
                        if (dr["LottoMinimo"] != DBNull.Value)
                        {
                            tab.LottoMinimo = Convert.ToInt16(dr["LottoMinimo"]);
                        }
                        if (dr["CodiceATC"] != DBNull.Value)
                        {
                            tab.CodiceATC = dr["CodiceATC"].ToString().Trim();
                        }
                        if (dr["Commercio"] != DBNull.Value)
                        {
                            tab.Commercio = dr["Commercio"].ToString().Trim();
                        }
                        if (dr["Annullato"] != DBNull.Value)
                        {
                            tab.Annullato = Convert.ToInt16(dr["Annullato"]);
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime?)dr["DataAgg"];
                        }
                        if (dr["CodFarmaco"] != DBNull.Value)
                        {
                            tab.CodFarmaco = dr["CodFarmaco"].ToString().Trim();
                        }
                        if (dr["TipoMov"] != DBNull.Value)
                        {
                            tab.TipoMov = dr["TipoMov"].ToString().Trim();
                        }
                        if (dr["CodDittaProd"] != DBNull.Value)
                        {
                            tab.CodDittaProd = dr["CodDittaProd"].ToString().Trim();
                        }
                        if (dr["PrimoInserimento"] != DBNull.Value)
                        {
                            tab.PrimoInserimento = dr["PrimoInserimento"].ToString().Trim();
                        }
                        
                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento della tabella Farmaci GE
        /// </summary>
        private bool AggiornaFarmaciGE()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento Farmaci GE.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento Farmaci GE.", "FarmaciGE");

                DateTime dataAggiornamento = dbInterface.GetMaxDataAgg("FarmaciGE");
                // Groups are skipped by IdGE, the highest one stored with the latest DataAgg.
                int idGE = dbInterface.GetMaxCodiceInt32("IdGE", "FarmaciGE", dataAggiornamento);
                List<TABGruppoEquivalenza> lista = GetListaTABGruppoEquivalenza(dataAggiornamento);
                FarmaciGE farmaciGE = null;
                Farmaci farmaci = null;

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento Farmaci GE");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;
                    int numRowsAffectedFarmaci = 0;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            farmaciGE = new FarmaciGE
                            {
                                CodGE = lista[i].CodGE,
                                Descrizione = lista[i].Descrizione,
                                DescrizioneEstesa = lista[i].DescrizioneEstesa,
                                DataAgg = lista[i].DataAgg,
                                Annullato = lista[i].Annullato,
                                IdGE = lista[i].IdGE
                            };

                            // Rows carrying the stored maximum date and an IdGE not above it are
                            // treated as already loaded.
                            if (farmaciGE.DataAgg == dataAggiornamento && farmaciGE.IdGE <= idGE)
                            {
                                continue;
                            }

                            switch (lista[i].TipoMov.Trim().ToUpper())
                            {
                                case "A":
                                    dbInterface.AnnullaFarmaciGE(farmaciGE);
                                    break;
                                case "I":
                                    // A new group is mirrored into Farmaci with Codice "GE_" plus
                                    // CodGE and IdFarm equal to IdGE, updated when present and
                                    // inserted otherwise.
                                    if (dbInterface.InserisciFarmaciGE(farmaciGE) > 0)
                                    {
                                        //inserisco il gruppo equivalenza anche nella tabella Farmaci
                                        farmaci = new Farmaci
                                        {
                                            Codice = "GE_" + farmaciGE.CodGE,
                                            Descrizione = farmaciGE.Descrizione,
                                            CodGE = farmaciGE.CodGE,
                                            IdFarm = farmaciGE.IdGE,
                                            Annullato = farmaciGE.Annullato,
                                            DataAgg = farmaciGE.DataAgg
                                        };

                                        numRowsAffectedFarmaci = dbInterface.AggiornaFarmaci(farmaci);
                                        if (numRowsAffectedFarmaci == 0)
                                        {
                                            dbInterface.InserisciFarmaci(farmaci);
                                        }
                                    }
                                    break;
                                case "V":
                                    // An annulled V row is deleted first, so the update finds no
                                    // row and the group is inserted again carrying the annulled
                                    // flag, then mirrored into Farmaci.
                                    if (farmaciGE.Annullato == -1)
                                    {
                                        dbInterface.EliminaFarmaciGE(farmaciGE.CodGE);
                                    }
                                    numRowsAffectedFarmaci = dbInterface.AggiornaFarmaciGE(farmaciGE);
                                    if (numRowsAffectedFarmaci == 0)
                                    {
                                        numRowsAffectedFarmaci = dbInterface.InserisciFarmaciGE(farmaciGE);
                                    }
                                    if (numRowsAffectedFarmaci > 0)
                                    {
                                        //aggiorno il gruppo equivalenza anche nella tabella Farmaci
                                        farmaci = new Farmaci
                                        {
                                            Codice = "GE_" + farmaciGE.CodGE,
                                            Descrizione = farmaciGE.Descrizione,
                                            CodGE = farmaciGE.CodGE,
                                            IdFarm = farmaciGE.IdGE,
                                            Annullato = farmaciGE.Annullato,
                                            DataAgg = farmaciGE.DataAgg
                                        };

                                        numRowsAffectedFarmaci = dbInterface.AggiornaFarmaci(farmaci);
                                        if (numRowsAffectedFarmaci == 0)
                                        {
                                            dbInterface.InserisciFarmaci(farmaci);
                                        }
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciGE", farmaciGE);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciGE: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento Farmaci GE.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento Farmaci GE.", "FarmaciGE");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciGE");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciGE: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella TABGruppoEquivalenza secondo l'update fenlevel-acg
        /// </summary>
        /// <param name="dataAggiornamento"></param>
        private List<TABGruppoEquivalenza> GetListaTABGruppoEquivalenza(DateTime dataAggiornamento)
        {
            List<TABGruppoEquivalenza> lista = null;
            TABGruppoEquivalenza tab = null;

            // Every column is read directly, without DBNull checks, so each Access group row must
            // have DataAgg and IdGE set.
            using (DbDataReader dr = dbFarmaci.GetListaTABGruppoEquivalenza(dataAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<TABGruppoEquivalenza>();
                    while (dr.Read())
                    {
                        tab = new TABGruppoEquivalenza
                        {
                            CodGE = dr["CodGE"].ToString().Trim(),
                            Descrizione = dr["Descrizione"].ToString().Trim(),
                            DescrizioneEstesa = dr["DescrizioneEstesa"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"]),
                            TipoMov = dr["TipoMov"].ToString().Trim(),
                            DataAgg = (DateTime)dr["DataAgg"],
                            IdGE = Convert.ToInt32(dr["IdGE"])
                        };

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo provvede all'aggiornamento dei codici GE nelle tabelle Farmaci e FarmaciDiabete
        /// </summary>
        private bool AggiornaCodiciGE()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento codici GE.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento codici GE.", "Farmaci/FarmaciDiabete");

                //estrae codici da ACCESS
                List<TabFarmacoGruppoEquivalenza> listaTabFarmacoGE = GetListaTabFarmacoGruppoEquivalenza();

                //carica farmaci definitivo in SQLSERVER
                if (listaTabFarmacoGE != null && listaTabFarmacoGE.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento codici GE");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = listaTabFarmacoGE.Count + 1;

                    for (int i = 0; i < listaTabFarmacoGE.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // Not incremental: every product-to-group link in Access is applied on
                            // every run. For each product code the group code is written to
                            // Farmaci and FarmaciDiabete.
                            dbInterface.AggiornaFarmaciConCodGE(listaTabFarmacoGE[i].CodGE, listaTabFarmacoGE[i].CodProdotto);
                            dbInterface.AggiornaFarmaciDiabeteConCodGE(listaTabFarmacoGE[i].CodGE, listaTabFarmacoGE[i].CodProdotto);

                            // The group's ATC code, and then its active ingredient, note and
                            // class, are set from the same product record.
                            dbInterface.AggiornaATC_GE(listaTabFarmacoGE[i].CodGE, listaTabFarmacoGE[i].CodProdotto, listaTabFarmacoGE[i].CodiceATC);
                            dbInterface.AggiornaPA_GE(listaTabFarmacoGE[i].CodGE, listaTabFarmacoGE[i].CodProdotto, listaTabFarmacoGE[i].CodPA, listaTabFarmacoGE[i].CodNote, listaTabFarmacoGE[i].Classe);
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciDiabete");

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaCodiciGE: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento codici GE.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento codici GE.", "Farmaci/FarmaciDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaCodiciGE: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access ProdottiSanitari
        /// </summary>
        private List<TabFarmacoGruppoEquivalenza> GetListaTabFarmacoGruppoEquivalenza()
        {
            List<TabFarmacoGruppoEquivalenza> lista = null;
            TabFarmacoGruppoEquivalenza tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabFarmacoGruppoEquivalenza())
            {
                if (dr.HasRows)
                {
                    lista = new List<TabFarmacoGruppoEquivalenza>();
                    while (dr.Read())
                    {
                        // The ATC code comes from the CodAtcGmpProd column; every column is
                        // trimmed and read without null checks.
                        tab = new TabFarmacoGruppoEquivalenza
                        {
                            CodProdotto = dr["CodProdotto"].ToString().Trim(),
                            CodGE = dr["CodGE"].ToString().Trim(),
                            CodPA = dr["CodPA"].ToString().Trim(),
                            CodiceATC = dr["CodAtcGmpProd"].ToString().Trim(),
                            Classe = dr["Classe"].ToString().Trim(),
                            CodNote = dr["CodNote"].ToString().Trim()
                        };

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Estrae le associazioni tra principi attivi e codici ATC dal db Access
        /// </summary>
        private List<TabPA_ATC> GetListaTabPA_ATC()
        {
            List<TabPA_ATC> lista = null;
            TabPA_ATC tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabPA_ATC())
            {
                if (dr.HasRows)
                {
                    lista = new List<TabPA_ATC>();
                    while (dr.Read())
                    {
                        // One row per active ingredient and ATC pair, so an ingredient with
                        // several ATC codes appears once per code.
                        tab = new TabPA_ATC
                        {
                            CodPA = dr["CodPA"].ToString().Trim(),
                            CodiceATC = dr["CodiceAtc"].ToString().Trim()
                        };
                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Metodo per l'aggiornamento FarmaciNote2
        /// </summary>
        private bool AggiornaFarmaciNote2()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento note farmaci 2.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento note farmaci 2.", "FarmaciNote2");

                // The list of notes is read in full and searched by CercaDescrizioneNota for every
                // product note.
                List<ElencoNOTE> elencoNote = GetListaElencoNOTE();
                List<TabFarmaciNote2> lista = GetListaTabFarmaciNote2();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento note farmaci 2");

                    dbInterface.BeginTransaction();

                    // Full rebuild: the table is emptied inside the transaction, so a failure or a
                    // cancel restores the previous notes.
                    dbInterface.PulisciFarmaciNote2();

                    // Ids are renumbered from 1 on every run: a product with two notes takes 1 and
                    // 2, the next product 3, and skipped products use no id.
                    int id = 0;
                    string descr = string.Empty;
                    FarmaciNote2 farm_Note2 = null;
                    TabFarmaciNote2 record = null;
                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        descr = null;
                        record = lista[i];
                        try
                        {
                            // A product with no first note is skipped entirely, even if it has a
                            // second one.
                            if (string.IsNullOrWhiteSpace(record.Nota1))
                            {
                                continue;
                            }

                            farm_Note2 = new FarmaciNote2
                            {
                                IdFN2 = ++id,
                                CodFarmaco = record.CodProdotto,
                                CodNote = record.Nota1,
                                Annullato = record.Annullato,
                                DataAgg = record.DataAgg
                            };

                            // The description comes from the note list when the note is found
                            // there with text, otherwise from the product's own NotaEstesa.
                            descr = CercaDescrizioneNota(record.Nota1, elencoNote);

                            if (!string.IsNullOrWhiteSpace(descr))
                            {
                                farm_Note2.Descrizione = descr;
                            }
                            else
                            {
                                farm_Note2.Descrizione = record.NotaEstesa;
                            }
                            dbInterface.InserisciFarmaciNote2(farm_Note2);

                            // A second note gives a second row for the same product, with its own
                            // id and description lookup.
                            if (!string.IsNullOrWhiteSpace(record.Nota2))
                            {
                                farm_Note2 = new FarmaciNote2
                                {
                                    IdFN2 = ++id,
                                    CodFarmaco = record.CodProdotto,
                                    CodNote = record.Nota2,
                                    Annullato = record.Annullato,
                                    DataAgg = record.DataAgg
                                };

                                descr = CercaDescrizioneNota(record.Nota2, elencoNote);

                                if (!string.IsNullOrWhiteSpace(descr))
                                {
                                    farm_Note2.Descrizione = descr;
                                }
                                else
                                {
                                    farm_Note2.Descrizione = record.NotaEstesa;
                                }
                                dbInterface.InserisciFarmaciNote2(farm_Note2);
                            }

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciNote2", farm_Note2);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciNote2: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento note farmaci 2.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento note farmaci 2.", "FarmaciNote2");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciNote2");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaFarmaciNote2: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access ElencoNOTE
        /// </summary>
        private List<ElencoNOTE> GetListaElencoNOTE()
        {
            List<ElencoNOTE> lista = null;
            ElencoNOTE tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaElencoNOTE())
            {
                if (dr.HasRows)
                {
                    lista = new List<ElencoNOTE>();
                    while (dr.Read())
                    {
                        tab = new ElencoNOTE
                        {
                            CodiceElemento = dr["CodiceElemento"].ToString().Trim()
                        };
                        if (dr["NotaEstesa"] != DBNull.Value)
                        {
                            tab.NotaEstesa = dr["NotaEstesa"].ToString().Trim();
                        }
                        if (dr["Nota1"] != DBNull.Value)
                        {
                            tab.Nota1 = dr["Nota1"].ToString().Trim();
                        }
                        if (dr["Annullato"] != DBNull.Value)
                        {
                            tab.Annullato = Convert.ToInt16(dr["Annullato"]);
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella access FarmaciNote2
        /// </summary>
        private List<TabFarmaciNote2> GetListaTabFarmaciNote2()
        {
            List<TabFarmaciNote2> lista = null;
            TabFarmaciNote2 tab = null;
            using (DbDataReader dr = dbFarmaci.GetListaTabFarmaciNote2())
            {
                if (dr.HasRows)
                {
                    lista = new List<TabFarmaciNote2>();
                    while (dr.Read())
                    {
                        tab = new TabFarmaciNote2
                        {
                            CodProdotto = dr["CodProdotto"].ToString().Trim()
                        };

                        if (dr["NotaEstesa"] != DBNull.Value)
                        {
                            tab.NotaEstesa = dr["NotaEstesa"].ToString().Trim();
                        }
                        if (dr["Nota1"] != DBNull.Value)
                        {
                            tab.Nota1 = dr["Nota1"].ToString().Trim();
                        }
                        if (dr["Nota2"] != DBNull.Value)
                        {
                            tab.Nota2 = dr["Nota2"].ToString().Trim();
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime)dr["DataAgg"];
                        }

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Linear search on the trimmed Nota1. The first match decides: its trimmed NotaEstesa is
        /// returned, or null if that text is blank; null is also returned when no note matches.
        /// </summary>
        public string CercaDescrizioneNota(string nota, List<ElencoNOTE> elencoNote)
        {
            ElencoNOTE en = null;
            string descr = null;

            for (int i = 0; i < elencoNote.Count; i++)
            {
                en = elencoNote[i];
                // Both sides are trimmed, so padding on either the product note or the list entry
                // does not block a match.
                if (en.Nota1 != null && en.Nota1.Trim() == nota.Trim())
                {
                    if (!string.IsNullOrWhiteSpace(en.NotaEstesa))
                    {
                        descr = en.NotaEstesa.Trim();
                        break;
                    }
                    else
                    {
                        descr = null;
                        break;
                    }
                }
            }

            return descr;
        }

        /// <summary>
        /// Metodo per la correzione delle insuline in esaurimento.
        /// </summary>
        private bool AggiornaInsulineNonInCommercio(int idAggiornamento)
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento insuline non in commercio.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento insuline non in commercio.", "FarmaciDiabete");

                AggiornaSubStatusPercentageDescription("Aggiornamento insuline non in commercio");

                // This step opens no transaction of its own, so each write stands on its own and a
                // cancel needs no rollback here.
                List<FarmaciDiabete> listaInsulineNonInCommercio = GetInsulineNonInCommercio(idAggiornamento);
                if (listaInsulineNonInCommercio != null && listaInsulineNonInCommercio.Count > 0)
                {
                    foreach (FarmaciDiabete insulinaNonInCommercio in listaInsulineNonInCommercio)
                    {
                        // For each insulin listed for this update, a history row with ExtraInfo 2
                        // (out of trade) and TipoMov V is written only when the flag update
                        // touched no row.
                        if (dbInterface.AggiornaInsulinaNonInCommercio(insulinaNonInCommercio.IdFarm, idAggiornamento) == 0)
                        {
                            insulinaNonInCommercio.IdAggiornamento = idAggiornamento;
                            insulinaNonInCommercio.IsNew = 1;
                            insulinaNonInCommercio.TipoMov = "V";
                            insulinaNonInCommercio.ExtraInfo = 2;
                            dbInterface.InserisciAggFarmaciDiabeteDati(insulinaNonInCommercio);
                        }
                    }
                }

                //setta una specifica flag di esaurimento per quelle insuline con confezioni, ml o valorimin in cui appare una "O"
                dbInterface.AggiornaInsulineNonInCommercio();

                // Progress jumps straight to 100 * 100 / 100 = 100 because this step has no row
                // loop.
                AggiornaSubStatusPercentage(100, 100);

                AggiungiMessaggio("Fine aggiornamento insuline non in commercio.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento insuline non in commercio.", "FarmaciDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is passed on unchanged, without a rollback, since nothing here is
                // inside a transaction.
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaInsulineNonInCommercio: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le insuline non in commercio.
        /// </summary>
        private List<FarmaciDiabete> GetInsulineNonInCommercio(int idAggiornamento)
        {
            List<FarmaciDiabete> lista = null;
            FarmaciDiabete fd = null;
            // Reads from the client database, not from Access, filtered by the current update id.
            using (DbDataReader dr = dbInterface.GetInsulineNonInCommercio(idAggiornamento))
            {
                if (dr.HasRows)
                {
                    lista = new List<FarmaciDiabete>();
                    while (dr.Read())
                    {
                        fd = new FarmaciDiabete
                        {
                            IdFarm = Convert.ToInt32(dr["IdFarm"]),
                            Descr = dr["Descr"].ToString().Trim()
                        };

                        if (dr["TipoIns"] != DBNull.Value)
                        {
                            fd.TipoIns = Convert.ToInt16(dr["TipoIns"]);
                        }
                        if (dr["Visibile"] != DBNull.Value)
                        {
                            fd.Visibile = Convert.ToInt16(dr["Visibile"]);
                        }
                        if (dr["Ordine"] != DBNull.Value)
                        {
                            fd.Ordine = Convert.ToInt16(dr["Ordine"]);
                        }
                        if (dr["DescrAbbrev"] != DBNull.Value)
                        {
                            fd.DescrAbbrev = dr["DescrAbbrev"].ToString().Trim();
                        }
                        if (dr["CodFarmaco"] != DBNull.Value)
                        {
                            fd.CodFarmaco = dr["CodFarmaco"].ToString().Trim();
                        }
                        if (dr["PrincAttivo"] != DBNull.Value)
                        {
                            fd.PrincAttivo = dr["PrincAttivo"].ToString().Trim();
                        }
                        if (dr["VisPer"] != DBNull.Value)
                        {
                            fd.VisPer = Convert.ToInt32(dr["VisPer"]);
                        }
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            fd.DataAgg = (DateTime)dr["DataAgg"];
                        }
                        if (dr["InEsaurimento"] != DBNull.Value)
                        {
                            fd.InEsaurimento = Convert.ToInt16(dr["InEsaurimento"]);
                        }
                        if (dr["UM"] != DBNull.Value)
                        {
                            fd.UM = dr["UM"].ToString().Trim();
                        }
                        if (dr["CodPA"] != DBNull.Value)
                        {
                            fd.CodPA = dr["CodPA"].ToString().Trim();
                        }
                        if (dr["CodGE"] != DBNull.Value)
                        {
                            fd.CodGE = dr["CodGE"].ToString().Trim();
                        }

                        lista.Add(fd);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Metodo per il caricamento dei gruppi equivalenza mancanti nella tabella FarmaciDiabete
        /// </summary>
        private bool ChiamaInserisciGE_FD()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento gruppi equivalenza mancanti nei farmaci diabete.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento gruppi equivalenza mancanti nei farmaci diabete.", "FarmaciDiabete");

                // Groups missing from FarmaciDiabete are found by a query on the Access side.
                List<FarmaciGE> lista = GetListaFarmaciGEMancantiInFarmaciDiabete();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento gruppi equivalenza mancanti nei farmaci diabete");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    FarmaciDiabete farmd_GE = null;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // Groups are added as insulin rows under the negated group id, so IdGE
                            // 57 becomes IdFarm -57, with CodFarmaco "GE_" plus the group code,
                            // visible and with VisPer 1.
                            farmd_GE = new FarmaciDiabete
                            {
                                IdFarm = -(lista[i].IdGE),
                                Descr = lista[i].Descrizione,
                                Visibile = 1,
                                CodGE = lista[i].CodGE,
                                DataAgg = lista[i].DataAgg,
                                VisPer = 1,
                                UM = lista[i].UM,
                                CodPA = lista[i].CodPa,
                                CodFarmaco = "GE_" + lista[i].CodGE,
                                PrincAttivo = lista[i].DescrPA,
                                TipoIns = lista[i].TipoIns
                            };

                            dbInterface.InserisciFarmaciDiabete(farmd_GE);

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete", farmd_GE);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in ChiamaInserisciGE_FD: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento gruppi equivalenza mancanti nei farmaci diabete.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento gruppi equivalenza mancanti nei farmaci diabete.", "FarmaciDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in ChiamaInserisciGE_FD: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae dal db Access i gruppi equivalenza mancanti nella tabella FarmaciDiabete
        /// </summary>
        private List<FarmaciGE> GetListaFarmaciGEMancantiInFarmaciDiabete()
        {
            List<FarmaciGE> lista = null;
            FarmaciGE tab = null;
            // Group, active ingredient and insulin type come from one Access query; TipoIns is
            // converted without a null check, so each row must carry it.
            using (DbDataReader dr = dbFarmaci.GetListaFarmaciGEMancantiInFD())
            {
                if (dr.HasRows)
                {
                    lista = new List<FarmaciGE>();
                    while (dr.Read())
                    {
                        tab = new FarmaciGE
                        {
                            CodGE = dr["CodGE"].ToString().Trim(),
                            Descrizione = dr["Descrizione"].ToString().Trim(),
                            Annullato = Convert.ToInt16(dr["Annullato"]),
                            IdGE = Convert.ToInt32(dr["IdGE"]),
                            CodPa = dr["CodPA"].ToString().Trim(),
                            DescrPA = dr["DescrPA"].ToString().Trim(),
                            TipoIns = Convert.ToInt16(dr["TipoIns"])
                        };
                        if (dr["DataAgg"] != DBNull.Value)
                        {
                            tab.DataAgg = (DateTime)dr["DataAgg"];
                        }
                        if (dr["UM"] != DBNull.Value)
                        {
                            tab.UM = dr["UM"].ToString().Trim();
                        }
                        
                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Metodo per il caricamento dei codici ATC mancanti nei farmaci PA
        /// </summary>
        private bool AggPrincAttATC()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci PA senza codice ATC.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci PA senza codice ATC.", "Farmaci");

                List<Farmaci> lista = GetListaFarmaciPASenzaCodiceATC();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci PA senza codice ATC");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    FarmaciDiabete farm_insulinaPA = null;
                    string CodiceATC = null;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // Looks up the ATC code for each active-ingredient drug that has none;
                            // a null result leaves the drug unchanged.
                            CodiceATC = dbInterface.GetCodiceATCFarmaciDaCodPA(lista[i].CodPA);

                            if (CodiceATC != null)
                            {
                                dbInterface.AggiornaCodiceATCFarmaci(CodiceATC, lista[i].IdFarm);
                            }

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci", farm_insulinaPA);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggPrincAttATC: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci PA senza codice ATC.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci PA senza codice ATC.", "Farmaci");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggPrincAttATC: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella Farmaci secondo l'update
        /// </summary>
        private List<Farmaci> GetListaFarmaciPASenzaCodiceATC()
        {
            List<Farmaci> lista = null;
            Farmaci tab = null;
            // Reads from the client database, keeping only IdFarm and CodPA for the ATC lookup.
            using (DbDataReader dr = dbInterface.GetListaFarmaciPASenzaCodiceATC())
            {
                if (dr.HasRows)
                {
                    lista = new List<Farmaci>();
                    while (dr.Read())
                    {
                        tab = new Farmaci
                        {
                            IdFarm = Convert.ToInt32(dr["IdFarm"]),
                            CodPA = dr["CodPA"].ToString().Trim()
                        };
                        
                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Metodo per il caricamento dei codici ATC mancanti nei farmaci GE
        /// </summary>
        private bool AggGruppiEquiATC()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci GE senza codice ATC.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci GE senza codice ATC.", "Farmaci");

                List<Farmaci> lista = GetListaFarmaciGESenzaCodiceATC();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci GE senza codice ATC");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    FarmaciDiabete farm_insulinaPA = null;
                    string CodiceATC = null;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            CodiceATC = dbInterface.GetCodiceATCFarmaciDaCodGE(lista[i].CodGE);

                            if (CodiceATC != null)
                            {
                                dbInterface.AggiornaCodiceATCFarmaci(CodiceATC, lista[i].IdFarm);
                            }

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci", farm_insulinaPA);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggGruppiEquiATC: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci GE senza codice ATC.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci GE senza codice ATC.", "Farmaci");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggGruppiEquiATC: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella Farmaci secondo l'update
        /// </summary>
        private List<Farmaci> GetListaFarmaciGESenzaCodiceATC()
        {
            List<Farmaci> lista = null;
            Farmaci tab = null;
            using (DbDataReader dr = dbInterface.GetListaFarmaciGESenzaCodiceATC())
            {
                if (dr.HasRows)
                {
                    lista = new List<Farmaci>();
                    while (dr.Read())
                    {
                        tab = new Farmaci
                        {
                            IdFarm = Convert.ToInt32(dr["IdFarm"]),
                            CodGE = dr["CodGE"].ToString().Trim()
                        };

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Metodo per il caricamento dei PA mancanti nei farmaci GE
        /// </summary>
        private bool Agg_Farmaci_GE_PA()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci GE senza PA.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci GE senza PA.", "Farmaci");

                List<Farmaci> lista = GetListaFarmaciGESenzaCodPA();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci GE senza PA");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    FarmaciDiabete farm_insulinaPA = null;
                    string CodPA = null;
                    string CodNote = null;
                    string Classe = null;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            dbInterface.GetCodPAFarmacoDaCodGE(lista[i].CodGE, out CodPA, out CodNote, out Classe);

                            if (!string.IsNullOrWhiteSpace(CodPA) || !string.IsNullOrWhiteSpace(CodNote) || !string.IsNullOrWhiteSpace(Classe))
                            {
                                dbInterface.AggiornaCodPAFarmaci(CodPA, CodNote, Classe, lista[i].IdFarm);
                            }

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci", farm_insulinaPA);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_Farmaci_GE_PA: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci GE senza PA.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci GE senza PA.", "Farmaci");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_Farmaci_GE_PA: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella Farmaci secondo l'update
        /// </summary>
        private List<Farmaci> GetListaFarmaciGESenzaCodPA()
        {
            List<Farmaci> lista = null;
            Farmaci tab = null;
            using (DbDataReader dr = dbInterface.GetListaFarmaciGESenzaCodPA())
            {
                if (dr.HasRows)
                {
                    lista = new List<Farmaci>();
                    while (dr.Read())
                    {
                        tab = new Farmaci
                        {
                            IdFarm = Convert.ToInt32(dr["IdFarm"]),
                            CodGE = dr["CodGE"].ToString().Trim()
                        };

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Metodo per il caricamento dei codici ATC mancanti nei farmaci GE
        /// </summary>
        private bool AggGruppiMARIO()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci GE senza codice ATC.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci GE senza codice ATC.", "Farmaci");

                List<Farmaci> lista = GetListaFarmaciGESenzaCodiceATC();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci GE senza codice ATC");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;

                    FarmaciDiabete farm_insulinaPA = null;
                    string CodiceATC = null;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            CodiceATC = dbInterface.GetCodiceATCFarmaciDaCodGE(lista[i].CodGE);

                            if (CodiceATC != null)
                            {
                                dbInterface.AggiornaCodiceATCFarmaci(CodiceATC, lista[i].IdFarm);
                            }

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci", farm_insulinaPA);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggGruppiEquiATC: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci GE senza codice ATC.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci GE senza codice ATC.", "Farmaci");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggGruppiEquiATC: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Metodo per il caricamento dei PA mancanti nei farmaci diabete GE
        /// </summary>
        private bool Agg_FarmaciDiabete_GE_PA()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento farmaci diabete GE senza PA.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento farmaci diabete GE senza PA.", "FarmaciDiabete");

                List<FarmaciDiabete> lista = GetListaFarmaciDiabeteGESenzaCodPA();

                if (lista != null && lista.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento farmaci diabete GE senza PA");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = lista.Count + 1;
                    FarmaciDiabete farm_insulinaPA = null;
                    string CodPA = null;
                    string PrincAttivo = null;

                    for (int i = 0; i < lista.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            dbInterface.GetCodPAFarmacoDiabeteDaCodGE(lista[i].CodGE, out CodPA, out PrincAttivo);

                            if (!string.IsNullOrWhiteSpace(CodPA) || !string.IsNullOrWhiteSpace(PrincAttivo))
                            {
                                dbInterface.AggiornaCodPAFarmaciDiabete(CodPA, PrincAttivo, lista[i].IdFarm);
                            }

                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete", farm_insulinaPA);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_FarmaciDiabete_GE_PA: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento farmaci diabete GE senza PA.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento farmaci diabete GE senza PA.", "FarmaciDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "FarmaciDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_FarmaciDiabete_GE_PA: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Estrae le informazioni dalla tabella FarmaciDiabete secondo l'update
        /// </summary>
        private List<FarmaciDiabete> GetListaFarmaciDiabeteGESenzaCodPA()
        {
            List<FarmaciDiabete> lista = null;
            FarmaciDiabete tab = null;
            using (DbDataReader dr = dbInterface.GetListaFarmaciDiabeteGESenzaCodPA())
            {
                if (dr.HasRows)
                {
                    lista = new List<FarmaciDiabete>();
                    while (dr.Read())
                    {
                        tab = new FarmaciDiabete
                        {
                            IdFarm = Convert.ToInt32(dr["IdFarm"]),
                            CodGE = dr["CodGE"].ToString().Trim()
                        };

                        lista.Add(tab);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Two full rebuilds in separate transactions: first every product's group code is cleared
        /// and set again from Access, then the group table is emptied and refilled. If the second
        /// part fails, the first stays committed.
        /// </summary>
        private bool Agg_GE_Integrazioni()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento GE per modulo dema.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento GE per modulo dema.", "Farmaci/FarmaciGruppoEquivalenza");

                //estrae codici da ACCESS
                List<TabFarmacoGruppoEquivalenza> listaTabFarmacoGE = GetListaTabFarmacoGruppoEquivalenza();
                List<TABGruppoEquivalenza> listaGE = null;

                FarmaciGruppoEquivalenza farmaciGE = null;

                //carica farmaci definitivo in SQLSERVER
                if (listaTabFarmacoGE != null && listaTabFarmacoGE.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento GE per modulo dema");

                    dbInterface.BeginTransaction();

                    // The codes are cleared inside the transaction, so a failure restores the
                    // previous codes.
                    dbInterface.AnnullaCodGruppoEquivalenza();

                    double progPercent = 0;
                    double tot = listaTabFarmacoGE.Count + 1;

                    for (int i = 0; i < listaTabFarmacoGE.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // Each product code in Access receives its group code again; products
                            // not listed keep the cleared value.
                            dbInterface.AggiornaCodGruppoEquivalenza(listaTabFarmacoGE[i].CodGE, listaTabFarmacoGE[i].CodProdotto);
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciGruppoEquivalenza", listaTabFarmacoGE[i]);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_GE_Integrazioni: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                // A floor date far in the past asks Access for every group, not only recent
                // changes.
                listaGE = GetListaTABGruppoEquivalenza(new DateTime(1900, 01, 01));

                farmaciGE = null;

                if (listaGE != null && listaGE.Count > 0)
                {
                    dbInterface.BeginTransaction();

                    // The group table is emptied inside the second transaction, so a failure
                    // restores the previous groups.
                    dbInterface.CancellaFarmaciGruppoEquivalenza();

                    double progPercent = 0;
                    double tot = listaGE.Count + 1;

                    for (int i = 0; i < listaGE.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // The short and long descriptions map to DescrizioneBreve and
                            // Descrizione.
                            farmaciGE = new FarmaciGruppoEquivalenza
                            {
                                CodGruppoEquivalenza = listaGE[i].CodGE,
                                DescrizioneBreve = listaGE[i].Descrizione,
                                Descrizione = listaGE[i].DescrizioneEstesa
                            };

                            dbInterface.InserisciFarmaciGruppoEquivalenza(farmaciGE);
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciGruppoEquivalenza", farmaciGE);

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_GE_Integrazioni: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento GE per modulo dema.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento GE per modulo dema.", "Farmaci/FarmaciGruppoEquivalenza");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciGruppoEquivalenza");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in Agg_GE_Integrazioni: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Applies every pair from Access on each run, addressing the drug by the "PA_" code used
        /// when active ingredients are mirrored into Farmaci: CodPA "00123" targets "PA_00123".
        /// </summary>
        private bool Agg_PA_ATC_Multipli()
        {
            try
            {
                AggiungiMessaggio("Inizio aggiornamento codici ATC Multipli in PA.");
                ScriviLog(TipoLog.Info, "Inizio aggiornamento codici ATC Multipli in PA", null);

                //estrae codici da ACCESS
                List<TabPA_ATC> listaTabPA_ATC = GetListaTabPA_ATC();

                //carica farmaci definitivo in SQLSERVER
                if (listaTabPA_ATC != null && listaTabPA_ATC.Count > 0)
                {
                    AggiornaSubStatusPercentageDescription("Aggiornamento codici ATC Multipli in PA");

                    dbInterface.BeginTransaction();

                    double progPercent = 0;
                    double tot = listaTabPA_ATC.Count + 1;

                    for (int i = 0; i < listaTabPA_ATC.Count; i++)
                    {
                        progPercent = i + 1;

                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        AggiornaSubStatusPercentage(progPercent, tot);

                        try
                        {
                            // One call per pair, all inside one transaction that is rolled back on
                            // the first failure.
                            dbInterface.AggiornaPA_Atc_Multipli(listaTabPA_ATC[i].CodiceATC, "PA_" + listaTabPA_ATC[i].CodPA);
                        }
                        catch (Exception ex)
                        {
                            dbInterface.RollbackTransaction();

                            ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciDiabete");

                            AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaPA_ATC_Multipli: {0}{1}", Environment.NewLine, ex.ToString()));

                            return false;
                        }
                    }

                    dbInterface.CommitTransaction();
                }

                AggiungiMessaggio("Fine aggiornamento codici ATC Multipli in PA.");
                ScriviLog(TipoLog.Info, "Fine aggiornamento codici ATC Multipli in PA.", "Farmaci/FarmaciDiabete");

                return true;
            }
            catch (OperationCanceledException)
            {
                dbInterface.RollbackTransaction();
                throw;
            }
            catch (Exception ex)
            {
                ScriviLog(TipoLog.Error, ex.ToString(), "Farmaci/FarmaciDiabete");

                AggiornaStatusProgresso(StatusProgresso.Errore, string.Format("Errore in AggiornaCodiciGE: {0}{1}", Environment.NewLine, ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// Aggiorna lo stato di aggiornamento e lancia eventualmente l'evento di notifica.
        /// </summary>
        /// <param name="status">Stato di aggiornamento.</param>
        /// <param name="errore">Messaggio di errore (solo quando status == StatusProgresso.Errore).</param>
        private void AggiornaStatusProgresso(StatusProgresso status, string errore = null)
        {
            // Status and error text are set together under the lock, so a poller never sees Errore
            // without its text.
            lock (AggiornamentoManager.StatusLock)
            {
                // This is the only place the shared status changes during a run, apart from
                // StartAggiornamento and StopAggiornamentoInternal.
                AggiornamentoManager.StatusProgresso = status;

                //lancia notifiche sul local
                if (Local)
                {
                    OnNotificaStatusProgresso(status);

                    if (status == StatusProgresso.Errore)
                    {
                        OnNotificaErrore(errore);
                    }
                }
                else
                {
                    // In remote mode only the error text is stored; StopAggiornamentoInternal
                    // resets status and progress but leaves Errore as it is.
                    if (status == StatusProgresso.Errore)
                    {
                        AggiornamentoManager.Errore = errore;
                    }
                }
            }
        }

        /// <summary>
        /// Imposta il messaggio
        /// </summary>
        private void AggiungiMessaggio(string msg)
        {
            // Local mode forwards the message at once through the event; remote mode queues it.
            if (Local)
            {
                OnNotificaMessaggio(msg);
            }
            else
            {
                // Queued messages stay until GetStatoAggiornamento drains them or
                // StopAggiornamentoInternal clears them.
                lock (AggiornamentoManager.StatusLock)
                {
                    AggiornamentoManager.Messaggi.Add(msg);
                }
            }
        }

        /// <summary>
        /// Scrive il messaggio e l'eventuale oggetto in json nel log del database
        /// </summary>
        private void ScriviLog(TipoLog tipo, string testo = null, string nomeTabella = null, object obj = null)
        {
            // Serializes the optional record compactly with nulls kept, builds a FarmaciAggLog
            // with the current time and m_IdLogin, and writes it through the client database.
            // NVersione is always 0.
            string rawData = null;

            if (obj != null)
            {
                // Anonymous objects work too: the pre-update check logs objects such as one
                // holding only IdFarm.
                rawData = JsonConvert.SerializeObject(obj, this.jsonFormatting, this.jsonSettings);
            }

            FarmaciAggLog aggLog = new FarmaciAggLog
            {
                Tipo = tipo,
                Data = DateTime.Now,
                NVersione = 0,
                NomeTabella = nomeTabella,
                Testo = testo,
                RawData = rawData,
                IdLogin = m_IdLogin
            };
            try
            {
                // Write errors are caught here, so a failing log write never ends a run.
                dbInterface.ScriviLog(aggLog);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Aggiorna la percentuale di progressione di aggiornamento.
        /// </summary>
        /// <param name="percentage">Avanzamento corrente.</param>
        /// <param name="maxPercentage">Avanzamento massimo.</param>
        private void AggiornaSubStatusPercentage(double percentage, double maxPercentage)
        {
            // Converts a count to a percentage: 3 out of a total of 5 gives 60.
            if (Local)
            {
                OnNotificaSubStatusPercentage((percentage * 100) / maxPercentage);
            }
            else
            {
                lock (AggiornamentoManager.StatusLock)
                {
                    AggiornamentoManager.SubStatusPercentage = (percentage * 100) / maxPercentage;
                }
            }
        }

        /// <summary>
        /// Aggiorna la descrizione dello stato di progressione di aggiornamento.
        /// </summary>
        /// <param name="description">Descrizione della parte di aggiornamento.</param>
        private void AggiornaSubStatusPercentageDescription(string description)
        {
            // Local mode raises the event; remote mode stores the label for the next poll.
            if (Local)
            {
                OnNotificaSubStatusPercentageDescription(description);
            }
            else
            {
                lock (AggiornamentoManager.StatusLock)
                {
                    AggiornamentoManager.SubStatusPercentageDescription = description;
                }
            }
        }

        public string StopAggiornamento(string fakeParam)
        {
            // Replies with the Base64 JSON of the EsitoOperazione that StopAggiornamentoInternal
            // returns.
            string output = JsonConvert.SerializeObject(StopAggiornamentoInternal());
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(output));
        }

        private EsitoOperazione StopAggiornamentoInternal()
        {
            EsitoOperazione esito = new EsitoOperazione();

            try
            {
                // Acts only on a run that is going or in error: it signals the token, zeroes
                // progress, clears messages and sets NessunaAzione, which lets the next
                // StartAggiornamento run. The background task notices the token at its next check
                // and rolls back the open step.
                lock (AggiornamentoManager.StatusLock)
                {
                    //ferma l'operazione solo se iniziata e non già finita
                    if (AggiornamentoManager.StatusProgresso != StatusProgresso.NessunaAzione &&
                    AggiornamentoManager.StatusProgresso != StatusProgresso.EsecuzioneTerminata)
                    {
                        // The token source set by the last StartAggiornamento is the one the
                        // running task checks.
                        AggiornamentoManager.TokenSource.Cancel();
                        AggiornamentoManager.StatusPercentage = 0;
                        AggiornamentoManager.SubStatusPercentage = 0;
                        AggiornamentoManager.SubStatusPercentageDescription = string.Empty;
                        AggiornamentoManager.StatusProgresso = StatusProgresso.NessunaAzione;
                        AggiornamentoManager.Messaggi.Clear();

                        // Local listeners receive the reset values through the same events used
                        // during a run.
                        if (Local)
                        {
                            OnNotificaStatusPercentage(0);
                            OnNotificaSubStatusPercentage(0);
                            OnNotificaSubStatusPercentageDescription(string.Empty);
                            OnNotificaStatusProgresso(StatusProgresso.NessunaAzione);
                        }

                        // IsStopEseguito tells the caller whether anything was stopped; IsOK is
                        // true in both cases.
                        esito.IsStopEseguito = true;
                    }
                }

                esito.IsOK = true;
            }
            catch (Exception e)
            {
                esito.Errore = string.Format("Errore nella procedura di stop dell'aggiornamento farmaci: {0}{1}", Environment.NewLine, e.ToString());
                esito.IsOK = false;
                // Called without a message, so in remote mode Errore is set to null.
                AggiornaStatusProgresso(StatusProgresso.Errore);
            }
            return esito;
        }

        public string GetStatoAggiornamento(string fakeParam)
        {
            // Replies with the Base64 JSON of the StatoAggiornamento snapshot.
            string output = JsonConvert.SerializeObject(GetStatoAggiornamentoInternal());
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(output));
        }

        private StatoAggiornamento GetStatoAggiornamentoInternal()
        {
            StatoAggiornamento stato = new StatoAggiornamento();
            try
            {
                // A consistent snapshot is read under the lock; queued messages are moved into the
                // reply and cleared, so each message reaches one poll only.
                lock (AggiornamentoManager.StatusLock)
                {
                    stato.StatusPercentage = AggiornamentoManager.StatusPercentage;
                    stato.SubStatusPercentage = AggiornamentoManager.SubStatusPercentage;
                    stato.SubStatusPercentageDescription = AggiornamentoManager.SubStatusPercentageDescription;
                    stato.StatusProgresso = AggiornamentoManager.StatusProgresso;
                    if (AggiornamentoManager.Messaggi != null && AggiornamentoManager.Messaggi.Count > 0)
                    {
                        stato.Messaggi.AddRange(AggiornamentoManager.Messaggi);
                        AggiornamentoManager.Messaggi.Clear();
                    }
                    stato.Errore = AggiornamentoManager.Errore;
                }
            }
            catch (Exception e)
            {
                stato.Errore = string.Format("Errore nella lettura dello stato dell'aggiornamento farmaci: {0}{1}", Environment.NewLine, e.ToString());
                stato.StatusProgresso = StatusProgresso.Errore;
                // A failure while reading also sets the shared status to Errore, with a null error
                // text in remote mode.
                AggiornaStatusProgresso(StatusProgresso.Errore);
            }
            return stato;
        }

        public string CheckLogAggiornamento(string fakeParam)
        {
            string output = JsonConvert.SerializeObject(CheckLogAggiornamentoInternal());
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(output));
        }

        private bool CheckLogAggiornamentoInternal()
        {
            try
            {
                // Opens and closes the client connection itself, independent of any run, and
                // answers whether AggFarmaciDati has the ExtraInfo column, returned as JSON true
                // or false.
                dbInterface.OpenConnection();
                return dbInterface.CheckCampoExtraInfo("AggFarmaciDati");
            }
            catch
            {
                throw;
            }
            finally
            {
                dbInterface.CloseConnection();
            }
        }

        public string GetLastAggiornamento(string PARAMS_BASE64)
        {
            // Expects Base64 of UTF-8 JSON with an integer IdCentro.
            string PARAMS = Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64));
            JObject jPARAMS = JsonConvert.DeserializeObject<JObject>(PARAMS);
            // The reply is JSON null when the centre has no update record.
            int idCentro = jPARAMS.GetValue("IdCentro").ToObject<int>();

            string output = JsonConvert.SerializeObject(GetLastAggiornamentoInternal(idCentro));
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(output));
        }

        private AggFarmaci GetLastAggiornamentoInternal(int idCentro)
        {
            AggFarmaci aggFarmaci = null;
            try
            {
                dbInterface.OpenConnection();

                // Only the first row is read; which update comes first depends on the ordering of
                // the query behind GetLastAggiornamento.
                using (DbDataReader dr = dbInterface.GetLastAggiornamento(idCentro))
                {
                    if (dr.HasRows)
                    {
                        // HasRows guarantees at least one row, so this Read is not tested.
                        dr.Read();

                        aggFarmaci = new AggFarmaci
                        {
                            IdAggiornamento = Convert.ToInt32(dr["IdAggiornamento"])
                        };

                        if (dr["DataUscitaAggiornamento"] != DBNull.Value)
                        {
                            aggFarmaci.DataUscitaAggiornamento = (DateTime?)dr["DataUscitaAggiornamento"];
                        }
                        if (dr["DataInput"] != DBNull.Value)
                        {
                            aggFarmaci.DataInput = (DateTime)dr["DataInput"];
                        }

                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                dbInterface.CloseConnection();
            }
            return aggFarmaci;
        }

        /// <summary>
        /// Metodo che restituisce i dati per il log aggiornamento farmaci.
        /// </summary>
        /// <param name="PARAMS_BASE64">Parametri con l'id dell'aggiornamento.</param>
        /// <returns></returns>
        public string GetFarmaciPerLogAggiornamento(string PARAMS_BASE64)
        {
            string PARAMS = Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64));
            JObject jPARAMS = JsonConvert.DeserializeObject<JObject>(PARAMS);
            // Expects Base64 JSON with an integer IdAggiornamento, the id InserisciAggFarmaci gave
            // the run.
            int idAggiornamento = jPARAMS.GetValue("IdAggiornamento").ToObject<int>();

            string output = JsonConvert.SerializeObject(GetFarmaciPerLogAggiornamentoInternal(idAggiornamento));
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(output));
        }

        private List<AggFarmaciLog> GetFarmaciPerLogAggiornamentoInternal(int idAggiornamento)
        {
            // Ordinary drugs come first, then diabetes drugs marked IsDiabete; an update with no
            // history gives an empty list.
            List<AggFarmaciLog> lista = new List<AggFarmaciLog>();

            AggFarmaciLog aggFarmLog;

            try
            {
                dbInterface.OpenConnection();

                using (DbDataReader dr = dbInterface.GetFarmaciPerLogAggiornamento(idAggiornamento))
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            aggFarmLog = new AggFarmaciLog();

                            if (dr["Descrizione"] != DBNull.Value)
                            {
                                aggFarmLog.Descrizione = dr["Descrizione"].ToString().Trim();
                            }
                            if (dr["Azienda"] != DBNull.Value)
                            {
                                aggFarmLog.Azienda = dr["Azienda"].ToString().Trim();
                            }
                            if (dr["CodiceMinsan"] != DBNull.Value)
                            {
                                aggFarmLog.CodiceMinsan = dr["CodiceMinsan"].ToString().Trim();
                            }
                            if (dr["CodiceATC"] != DBNull.Value)
                            {
                                aggFarmLog.CodiceATC = dr["CodiceATC"].ToString().Trim();
                            }
                            if (dr["Classe"] != DBNull.Value)
                            {
                                aggFarmLog.Classe = dr["Classe"].ToString().Trim();
                            }
                            if (dr["Prezzo"] != DBNull.Value)
                            {
                                aggFarmLog.Prezzo = Convert.ToDouble(dr["Prezzo"]);
                            }
                            if (dr["ExtraInfo"] != DBNull.Value)
                            {
                                aggFarmLog.ExtraInfo = Convert.ToInt32(dr["ExtraInfo"]);
                            }

                            lista.Add(aggFarmLog);
                        }
                    }
                }

                using (DbDataReader dr = dbInterface.GetFarmaciDiabetePerLogAggiornamento(idAggiornamento))
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            aggFarmLog = new AggFarmaciLog();

                            if (dr["Descrizione"] != DBNull.Value)
                            {
                                aggFarmLog.Descrizione = dr["Descrizione"].ToString().Trim();
                            }
                            if (dr["Azienda"] != DBNull.Value)
                            {
                                aggFarmLog.Azienda = dr["Azienda"].ToString().Trim();
                            }
                            if (dr["CodiceMinsan"] != DBNull.Value)
                            {
                                aggFarmLog.CodiceMinsan = dr["CodiceMinsan"].ToString().Trim();
                            }
                            if (dr["CodiceATC"] != DBNull.Value)
                            {
                                aggFarmLog.CodiceATC = dr["CodiceATC"].ToString().Trim();
                            }
                            if (dr["Classe"] != DBNull.Value)
                            {
                                aggFarmLog.Classe = dr["Classe"].ToString().Trim();
                            }
                            if (dr["Prezzo"] != DBNull.Value)
                            {
                                aggFarmLog.Prezzo = Convert.ToDouble(dr["Prezzo"]);
                            }
                            if (dr["ExtraInfo"] != DBNull.Value)
                            {
                                aggFarmLog.ExtraInfo = Convert.ToInt32(dr["ExtraInfo"]);
                            }

                            // Marks the row as a diabetes drug, the only thing that tells it apart
                            // from an ordinary drug in the merged list.
                            aggFarmLog.IsDiabete = true;

                            lista.Add(aggFarmLog);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                dbInterface.CloseConnection();
            }
            return lista;
        }

        /// <summary>
        /// Questo metodo effettua un controllo sulla validità del database Access.
        /// </summary>
        private bool CheckValiditaDbFarmaciInternal(int idLogin)
        {
            try
            {
                ScriviLog(TipoLog.Info, "Inizio check validità database Access.");
                AggiungiMessaggio("Inizio check validità database Access.");

                string exeFileName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string fileNameDbFarmaci = Path.Combine(exeFileName, "DbFarmaci.mdb");

                // Three checks run in order before the file hash: settings present, MD5 of version
                // and dates equal to Controllo, release not after expiry.
                Impostazioni impostazioni = GetImpostazioni();
                if (impostazioni == null)
                {
                    ScriviLog(TipoLog.Error, "Impostazioni database Access non trovate.");
                    AggiungiMessaggio("Impostazioni database Access non trovate.");
                    return false;
                }
                //verifica che le date di rilascio e scadenza del database sia coerente con il MD5 ad esse associato
                if (GeneraMd5ControlloDbFarmaci(impostazioni.Versione, impostazioni.DataRilascio, impostazioni.DataScadenza) != impostazioni.Controllo)
                {
                    // The stored Controllo must be the uppercase hex MD5 that
                    // GeneraMd5ControlloDbFarmaci builds from the same version and dates.
                    ScriviLog(TipoLog.Error, "Checksum delle date non valido.");
                    AggiungiMessaggio("Checksum delle date non valido.");
                    return false;
                }

                // Equal release and expiry dates pass; the expiry is not compared with today in
                // this method.
                if (impostazioni.DataRilascio > impostazioni.DataScadenza)
                {
                    ScriviLog(TipoLog.Error, "Data di scadenza inferiore alla data di rilascio.");
                    AggiungiMessaggio("Data di scadenza inferiore alla data di rilascio.");
                    return false;
                }

                // The Access connection is closed before the file is hashed, so the file is read
                // while no connection holds it; CheckPreAggiornamentoInternal reopens it.
                dbFarmaci.CloseConnection();

                //verifica che il file DbFarmaci.chk sia presente e controlla il check sum con il database Access
                string exeCheckFile = Path.Combine(exeFileName, "DbFarmaci.chk");
                // DbFarmaci.chk must sit beside DbFarmaci.mdb and hold the 16 raw MD5 bytes of the
                // file.
                if (!verificaCheckSum(fileNameDbFarmaci, exeCheckFile))
                {
                    ScriviLog(TipoLog.Error, "Checksum database Access non valido.");
                    AggiungiMessaggio("Checksum database Access non valido.");
                    return false;
                }

                ScriviLog(TipoLog.Info, "Fine check validità database Access.");
                AggiungiMessaggio("Fine check validità database Access.");
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Estrae le impostazioni dal database Access.
        /// </summary>
        private Impostazioni GetImpostazioni()
        {
            Impostazioni impostazioni = null;
            // Uses the first row of the settings table only; null when the table is empty.
            using (DbDataReader dr = dbFarmaci.GetImpostazioni())
            {
                if (dr.HasRows)
                {
                    dr.Read();
                    impostazioni = new Impostazioni
                    {
                        Id = Convert.ToInt32(dr["Id"]),
                        DataRilascio = (DateTime)dr["DataRilascio"],
                        DataScadenza = (DateTime)dr["DataScadenza"],
                        Versione = dr["Versione"].ToString().Trim(),
                        Controllo = dr["Controllo"].ToString().Trim()
                    };
                }
            }
            return impostazioni;
        }

        /// <summary>
        /// Cross-checks the client's Farmaci and FarmaciDiabete ids and codes, and all insulin
        /// types, against Access. The first mismatch is logged with its id and returns false.
        /// Access insulin types missing on the client are inserted along the way.
        /// </summary>
        private bool CheckPreAggiornamentoInternal(int idLogin)
        {
            DbDataReader drSDC = null;
            try
            {
                ScriviLog(TipoLog.Info, "Inizio check validità farmaci.");
                AggiungiMessaggio("Inizio check validità farmaci.");

                // Reopens Access, which CheckValiditaDbFarmaciInternal closed to hash the file.
                dbFarmaci.OpenConnection();

                //verifica dell'esistenza dei farmaci
                drSDC = GetListaFarmaciSDCPerCheck();

                // Maps keyed by Access id: product IdEt to product code, non-drug products
                // likewise, active ingredients by numeric code to the code text, groups by IdGE to
                // CodGE. A duplicate key in Access makes building a map throw.
                Dictionary<int, string> mappaFarmaci = GetListaFarmaciDbAccessPerCheck();
                Dictionary<int, string> mappaFarmaciNoFarmaci = GetListaFarmaciNoFarmaciDbAccessPerCheck();
                Dictionary<int, string> mappaPrincipiAttivi = GetListaPrincipiAttiviDbAccessPerCheck();
                Dictionary<int, string> mappaGruppiEquivalenza = GetListaGruppiEquivalenzaDbAccessPerCheck();

                // The client reader stays open while the maps, already loaded in memory, are
                // consulted row by row.
                if (drSDC.HasRows)
                {
                    while (drSDC.Read())
                    {
                        // Cancellation is checked for each client row, since this check runs
                        // before the table steps and can take a while on large tables.
                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        int IdFarm = Convert.ToInt32(drSDC["IdFarm"]);

                        //se farm zero o fuori range non fa nulla
                        if (IdFarm == 0 || IdFarm < -5000000)
                        {
                            continue;
                        }

                        //farmaco introdotto da terze parti
                        if (IdFarm <= -100000000)
                        {
                            drSDC.Close();
                            ScriviLog(TipoLog.Error, string.Format("Farmaco introdotto da terze parti: {0}", IdFarm.ToString()), null, new { IdFarm = IdFarm });
                            AggiungiMessaggio(string.Format("Farmaco introdotto da terze parti: {0}", IdFarm.ToString()));
                            return false;
                        }

                        // Both the client code and the map values are right-trimmed, so trailing
                        // spaces alone never cause a mismatch.
                        string Codice = drSDC["Codice"].ToString().TrimEnd();

                        //se prod. sanitario allora codice deve iniziare con 0
                        //se principio attivo allora codice deve iniziare con PA
                        //se gruppo equivalenza allora codice deve iniziare con GE
                        if (Codice.StartsWith("0") || Codice.StartsWith("PA_") || Codice.StartsWith("GE_"))
                        {
                            //se IdFarm è negativo allora si va nei record nuovi, verifica solo l'esistenza
                            if (IdFarm < 0)
                            {
                                //verifica l'esistenza
                                if (!mappaFarmaci.ContainsKey(IdFarm))
                                {
                                    //inventa la struct solo in caso di errore, altrimenti spreca CPU
                                    drSDC.Close();
                                    // Negative ids must match an Access product by id and code
                                    // whatever the prefix: a client row with id -42 and code
                                    // "0123" needs IdEt -42 mapped to "0123".
                                    ScriviLog(TipoLog.Error, string.Format("Farmaco non presente nel db Access: {0}", IdFarm.ToString()), null, new { IdFarm = IdFarm });
                                    AggiungiMessaggio(string.Format("Farmaco non presente nel db Access: {0}", IdFarm.ToString()));
                                    return false;

                                }

                                //verifica la corrispondenza tra il Codice del record e del CodProdotto della tabella
                                if (mappaFarmaci[IdFarm] != Codice)
                                {
                                    //inventa la struct solo in caso di errore, altrimenti spreca CPU
                                    drSDC.Close();
                                    ScriviLog(TipoLog.Error, string.Format("Codice farmaco non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice), null, new { IdFarm = IdFarm, CodProdotto = Codice });
                                    AggiungiMessaggio(string.Format("Codice farmaco non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice));
                                    return false;

                                }
                            }
                            else if (IdFarm > 0)
                            {
                                //si verifica se il codice è riferito ad un PA oppure no
                                if (Codice.StartsWith("PA_"))
                                {
                                    //come sopra
                                    if (!mappaPrincipiAttivi.ContainsKey(IdFarm))
                                    {
                                        // Positive PA_ ids are compared with the active-ingredient
                                        // map after removing the prefix: id 123 with code
                                        // "PA_00123" needs key 123 mapped to "00123".
                                        drSDC.Close();
                                        ScriviLog(TipoLog.Error, string.Format("Principio attivo non presente nel db Access: {0}", IdFarm.ToString()), null, new { IdFarm = IdFarm });
                                        AggiungiMessaggio(string.Format("Principio attivo non presente nel db Access: {0}", IdFarm.ToString()));
                                        return false;

                                    }

                                    //come sopra
                                    if (mappaPrincipiAttivi[IdFarm] != Codice.Replace("PA_", ""))
                                    {
                                        drSDC.Close();
                                        ScriviLog(TipoLog.Error, string.Format("Codice principio attivo non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice), null, new { IdFarm = IdFarm, CodProdotto = Codice });
                                        AggiungiMessaggio(string.Format("Codice principio attivo non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice));
                                        return false;

                                    }
                                }
                                else if (Codice.StartsWith("GE_"))
                                {
                                    // Positive GE_ ids must be an IdGE in Access whose CodGE
                                    // equals the code after the prefix.
                                    if (!mappaGruppiEquivalenza.ContainsKey(IdFarm))
                                    {
                                        //inventa la struct solo in caso di errore, altrimenti spreca CPU
                                        drSDC.Close();
                                        ScriviLog(TipoLog.Error, string.Format("Gruppo equivalenza non presente nel db Access: {0}", IdFarm.ToString()), null, new { IdFarm = IdFarm });
                                        AggiungiMessaggio(string.Format("Gruppo equivalenza non presente nel db Access: {0}", IdFarm.ToString()));
                                        return false;

                                    }

                                    //come sopra
                                    if (mappaGruppiEquivalenza[IdFarm] != Codice.Replace("GE_", ""))
                                    {
                                        drSDC.Close();
                                        ScriviLog(TipoLog.Error, string.Format("Codice gruppo equivalenza non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice), null, new { IdFarm = IdFarm, CodProdotto = Codice });
                                        AggiungiMessaggio(string.Format("Codice gruppo equivalenza non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice));
                                        return false;

                                    }
                                }
                            }
                        }
                        else
                        {
                            //non è farmaco, non è principio attivo, non è gruppo equivalenza
                            //cerca in FarmaciNoFarmaci

                            //come sopra
                            if (!mappaFarmaciNoFarmaci.ContainsKey(IdFarm))
                            {
                                // Codes with none of the three prefixes belong to non-drug
                                // products and must match the non-drug map; positive ids with a
                                // code starting with "0" get no check.
                                drSDC.Close();
                                ScriviLog(TipoLog.Error, string.Format("Farmaco \"non farmaco\" non presente nel db Access: {0}", IdFarm.ToString()), null, new { IdFarm = IdFarm });
                                AggiungiMessaggio(string.Format("Farmaco \"non farmaco\" non presente nel db Access: {0}", IdFarm.ToString()));
                                return false;
                            }

                            //come sopra
                            if (mappaFarmaciNoFarmaci[IdFarm] != Codice)
                            {
                                drSDC.Close();
                                ScriviLog(TipoLog.Error, string.Format("Codice farmaco \"non farmaco\" non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice), null, new { IdFarm = IdFarm, CodProdotto = Codice });
                                AggiungiMessaggio(string.Format("Codice farmaco \"non farmaco\" non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), Codice));
                                return false;
                            }
                        }
                    }
                }

                // The first reader is closed before the second query; the finally block closes
                // whichever reader is still open.
                drSDC.Close();

                //verifica farmaci diabete
                drSDC = GetListaFarmaciDiabeteSDCPerCheck();

                // Diabetes map: IDIns to CodFarmaco, keeping the first row per id.
                mappaFarmaci = GetListaFarmaciDiabeteDbAccessPerCheck();

                if (drSDC.HasRows)
                {
                    while (drSDC.Read())
                    {
                        if (AggiornamentoManager.TokenSource.Token.IsCancellationRequested)
                        {
                            AggiornamentoManager.TokenSource.Token.ThrowIfCancellationRequested();
                        }

                        int IdFarm = Convert.ToInt32(drSDC["IdFarm"]);

                        // Only ids up to 5000000 are checked; higher ids, such as the parked ids
                        // of repair 1, are passed over.
                        if (IdFarm <= 5000000)
                        {
                            string CodFarmaco = drSDC["CodFarmaco"].ToString().TrimEnd();

                            //verifica l'esistenza nel db Access
                            if (!mappaFarmaci.ContainsKey(IdFarm))
                            {
                                drSDC.Close();
                                ScriviLog(TipoLog.Error, string.Format("Farmaco diabete non presente nel db Access: {0}", IdFarm.ToString()), null, new { IdFarm = IdFarm });
                                AggiungiMessaggio(string.Format("Farmaco diabete non presente nel db Access: {0}", IdFarm.ToString()));
                                return false;

                            }

                            //come sopra
                            if (mappaFarmaci[IdFarm] != CodFarmaco)
                            {
                                drSDC.Close();
                                ScriviLog(TipoLog.Error, string.Format("Codice farmaco diabete non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), CodFarmaco), null, new { IdFarm = IdFarm, CodProdotto = CodFarmaco });
                                AggiungiMessaggio(string.Format("Codice farmaco diabete non corrispondente nel db Access: {0}, {1}", IdFarm.ToString(), CodFarmaco));
                                return false;

                            }
                        }
                    }
                }

                drSDC.Close();


                List<FarmaciDiabeteTipi> listaFarmaciDiabeteTipiClient = GetListaTipiInsulineSDCPerCheck();
                // Every Access insulin type is read, with DateTime.MinValue and the check flag.
                List<TabTipiInsuline> listaTabTipiInsuline = GetListaTabTipiInsuline(DateTime.MinValue, true);

                foreach (TabTipiInsuline tiAccess in listaTabTipiInsuline)
                {
                    //per TipoIns = 1009 la descrizione può essere anche "PolipeptidePancreatico"
                    if (tiAccess.Descrizione != null)
                    {
                        // Spaces are removed from descriptions on both sides before the
                        // case-insensitive comparison below, so "Rapida Analoga" equals
                        // "rapidaanaloga".
                        tiAccess.Descrizione = tiAccess.Descrizione.Replace(" ", "");
                    }

                    // An Access type missing on the client is inserted at once, outside any
                    // transaction, instead of failing the check.
                    FarmaciDiabeteTipi ftClient = listaFarmaciDiabeteTipiClient.FirstOrDefault(t => t.TipoIns == tiAccess.TipoIns);
                    if (ftClient == null)
                    {
                        ftClient = new FarmaciDiabeteTipi
                        {
                            TipoIns = tiAccess.TipoIns,
                            Descrizione = tiAccess.Descrizione,
                            Condizione = tiAccess.Condizione,
                            codATC = tiAccess.CodATC,
                            DataAgg = tiAccess.DataAgg
                        };
                        dbInterface.InserisciFarmaciDiabeteTipi(ftClient);
                    }
                    else
                    {
                        StringComparer ignoreCase = StringComparer.OrdinalIgnoreCase;
                        // Type 1009 also accepts the client description PolipeptidePancreatico,
                        // but its ATC code must still match.
                        if (tiAccess.TipoIns == 1009)
                        {
                            if (ignoreCase.Compare(ftClient.codATC, tiAccess.CodATC) != 0 || (ignoreCase.Compare(ftClient.Descrizione, tiAccess.Descrizione) != 0 && ignoreCase.Compare(ftClient.Descrizione, "PolipeptidePancreatico") != 0))
                            {
                                ScriviLog(TipoLog.Error, string.Format("Tipo insulina non corrispondente per CodiceATC: {0}", tiAccess.TipoIns.ToString()), null, new { TipoIns = tiAccess.TipoIns });
                                AggiungiMessaggio(string.Format("Tipo insulina non corrispondente per CodiceATC: {0}", tiAccess.TipoIns.ToString()));
                                return false;
                            }
                        }
                        else
                        {
                            if (ignoreCase.Compare(ftClient.codATC, tiAccess.CodATC) != 0 || ignoreCase.Compare(ftClient.Descrizione, tiAccess.Descrizione) != 0)
                            {
                                ScriviLog(TipoLog.Error, string.Format("Tipo insulina non corrispondente per Descrizione o CodiceATC: {0}", tiAccess.TipoIns.ToString()), null, new { TipoIns = tiAccess.TipoIns });
                                AggiungiMessaggio(string.Format("Tipo insulina non corrispondente per Descrizione o CodiceATC: {0}", tiAccess.TipoIns.ToString()));
                                return false;
                            }
                        }
                    }
                }

                // Reverse check: a client type unknown to Access stops the update.
                foreach (FarmaciDiabeteTipi tiCliente in listaFarmaciDiabeteTipiClient)
                {
                    if (listaTabTipiInsuline.FirstOrDefault(t => t.TipoIns == tiCliente.TipoIns) == null)
                    {
                        ScriviLog(TipoLog.Error, string.Format("Tipo insulina non presente nel db Access: {0}", tiCliente.TipoIns.ToString()), null, new { TipoIns = tiCliente.TipoIns });
                        AggiungiMessaggio(string.Format("Tipo insulina non presente nel db Access: {0}", tiCliente.TipoIns.ToString()));
                        return false;
                    }
                }

                drSDC.Close();

                ScriviLog(TipoLog.Info, "Fine check validità farmaci}");
                AggiungiMessaggio("Fine check validità farmaci.");
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The reader is closed here on every exit, including the early returns and
                // exceptions above.
                if (drSDC != null)
                {
                    drSDC.Close();
                    drSDC = null;
                }
            }
        }

        /// <summary>
        /// Estrae le informazioni di Farmaci della SDCxMy per il controllo
        /// </summary>
        private DbDataReader GetListaFarmaciSDCPerCheck()
        {
            // Returns the open reader; CheckPreAggiornamentoInternal owns it and closes it.
            return dbInterface.GetListaFarmaciPerCheck();
        }

        /// <summary>
        /// Estrae le informazioni di ProdottiSanitari di db Access
        /// </summary>
        private Dictionary<int, string> GetListaFarmaciDbAccessPerCheck()
        {
            // Null when Access returns no rows; otherwise one entry per IdEt, and a repeated IdEt
            // makes Add throw.
            Dictionary<int, string> dizionario = null;
            using (DbDataReader dr = dbFarmaci.GetListaFarmaciPerCheck())
            {
                if (dr.HasRows)
                {
                    dizionario = new Dictionary<int, string>();
                    while (dr.Read())
                    {
                        dizionario.Add(Convert.ToInt32(dr["IdEt"]), dr["CodProdotto"].ToString().TrimEnd());
                    }
                }
            }
            return dizionario;
        }

        /// <summary>
        /// Estrae le informazioni dei "non farmaci" di db Access
        /// </summary>
        private Dictionary<int, string> GetListaFarmaciNoFarmaciDbAccessPerCheck()
        {
            Dictionary<int, string> dizionario = null;
            using (DbDataReader dr = dbFarmaci.GetListaFarmaciNoFarmaciPerCheck())
            {
                if (dr.HasRows)
                {
                    dizionario = new Dictionary<int, string>();
                    while (dr.Read())
                    {
                        dizionario.Add(Convert.ToInt32(dr["IdEt"]), dr["CodProdotto"].ToString().TrimEnd());
                    }
                }
            }
            return dizionario;
        }

        /// <summary>
        /// Estrae le informazioni di PrincipioAttivo di db Access
        /// </summary>
        private Dictionary<int, string> GetListaPrincipiAttiviDbAccessPerCheck()
        {
            Dictionary<int, string> dizionario = null;
            using (DbDataReader dr = dbFarmaci.GetListaPrincipiAttiviPerCheck())
            {
                if (dr.HasRows)
                {
                    dizionario = new Dictionary<int, string>();
                    while (dr.Read())
                    {
                        // The key is the code converted to a number and the value the code text:
                        // "00123" becomes key 123 with value "00123".
                        dizionario.Add(Convert.ToInt32(dr["CodPA"]), dr["CodPA"].ToString().TrimEnd());
                    }
                }
            }
            return dizionario;
        }

        /// <summary>
        /// Estrae le informazioni di TABGruppoEquivalenza di db Access
        /// </summary>
        private Dictionary<int, string> GetListaGruppiEquivalenzaDbAccessPerCheck()
        {
            Dictionary<int, string> dizionario = null;
            using (DbDataReader dr = dbFarmaci.GetListaGruppiEquivalenzaPerCheck())
            {
                if (dr.HasRows)
                {
                    dizionario = new Dictionary<int, string>();
                    while (dr.Read())
                    {
                        dizionario.Add(Convert.ToInt32(dr["IdGE"]), dr["CodGE"].ToString().TrimEnd());
                    }
                }
            }
            return dizionario;
        }

        /// <summary>
        /// Estrae le informazioni di FarmaciDiabeteTipi della SDCxMy per il controllo
        /// </summary>
        private List<FarmaciDiabeteTipi> GetListaTipiInsulineSDCPerCheck()
        {
            // Returns an empty list, not null, when the client has no types, so the comparison
            // loops always have a list to walk.
            List<FarmaciDiabeteTipi> lista = new List<FarmaciDiabeteTipi>();
            using (DbDataReader dr = dbInterface.GetListaTipiInsulinePerCheck())
            {
                if (dr.HasRows)
                {
                    FarmaciDiabeteTipi tipiIns = null;
                    while (dr.Read())
                    {
                        tipiIns = new FarmaciDiabeteTipi
                        {
                            TipoIns = Convert.ToInt16(dr["TipoIns"])
                        };

                        if (dr["Descrizione"] != DBNull.Value)
                        {
                            tipiIns.Descrizione = dr["Descrizione"].ToString().Trim();
                            // Spaces are stripped in the same way as on the Access side, so both
                            // descriptions compare in the same form.
                            tipiIns.Descrizione = tipiIns.Descrizione.Replace(" ", "");
                        }
                        if (dr["codATC"] != DBNull.Value)
                        {
                            tipiIns.codATC = dr["codATC"].ToString().Trim();
                        }

                        lista.Add(tipiIns);
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Estrae le informazioni di FarmaciDiabete della SDCxMy
        /// </summary>
        private DbDataReader GetListaFarmaciDiabeteSDCPerCheck()
        {
            return dbInterface.GetListaFarmaciDiabetePerCheck();
        }

        /// <summary>
        /// Estrae le informazioni dei farmaci diabete di Access
        /// </summary>
        private Dictionary<int, string> GetListaFarmaciDiabeteDbAccessPerCheck()
        {
            Dictionary<int, string> dizionario = null;
            using (DbDataReader dr = dbFarmaci.GetListaFarmaciDiabetePerCheck())
            {
                if (dr.HasRows)
                {
                    int id = 0;
                    dizionario = new Dictionary<int, string>();
                    while (dr.Read())
                    {
                        id = Convert.ToInt32(dr["IDIns"]);
                        // Keeps the first CodFarmaco per IDIns and ignores repeats, unlike the
                        // other maps, where a repeated id throws.
                        if (!dizionario.ContainsKey(id))
                        {
                            dizionario.Add(id, dr["CodFarmaco"].ToString().TrimEnd());
                        }
                    }
                }
            }
            return dizionario;
        }
        private Farmaci GetFarmaco(int idFarm)
        {
            Farmaci farmaci = null;
            // demaAttivo is passed to the query and also decides whether CodGruppoEquivalenza is
            // read below, so the two stay in step.
            using (DbDataReader dr = dbInterface.GetFarmaco(idFarm, demaAttivo))
            {
                if (dr.HasRows)
                {
                    // Reads the first row only; null when the id is absent, which the Farmaci step
                    // treats as having no before row.
                    dr.Read();
                    farmaci = new Farmaci
                    {
                        Codice = dr["Codice"].ToString().Trim(),
                        IdFarm = Convert.ToInt32(dr["IdFarm"]),
                        Annullato = Convert.ToInt16(dr["Annullato"])
                    };
                    if (dr["Descrizione"] != DBNull.Value)
                    {
                        farmaci.Descrizione = dr["Descrizione"].ToString().Trim();
                    }
                    if (dr["Prezzo"] != DBNull.Value)
                    {
                        farmaci.Prezzo = Convert.ToDecimal(dr["Prezzo"]);
                    }
                    if (dr["CodDittaProd"] != DBNull.Value)
                    {
                        farmaci.CodDittaProd = dr["CodDittaProd"].ToString().Trim();
                    }
                    if (dr["CodiceATC"] != DBNull.Value)
                    {
                        farmaci.CodiceATC = dr["CodiceATC"].ToString().Trim();
                    }
                    if (dr["Commercio"] != DBNull.Value)
                    {
                        farmaci.Commercio = dr["Commercio"].ToString().Trim();
                    }
                    if (dr["Classe"] != DBNull.Value)
                    {
                        farmaci.Classe = dr["Classe"].ToString().Trim();
                    }
                    if (dr["CodNote"] != DBNull.Value)
                    {
                        farmaci.CodNote = dr["CodNote"].ToString().Trim();
                    }
                    if (dr["CodPA"] != DBNull.Value)
                    {
                        farmaci.CodPA = dr["CodPA"].ToString().Trim();
                    }
                    if (dr["InEsaurimento"] != DBNull.Value)
                    {
                        farmaci.InEsaurimento = Convert.ToInt16(dr["InEsaurimento"]);
                    }
                    if (dr["DataAgg"] != DBNull.Value)
                    {
                        farmaci.DataAgg = (DateTime)dr["DataAgg"];
                    }
                    if (dr["CodGE"] != DBNull.Value)
                    {
                        farmaci.CodGE = dr["CodGE"].ToString().Trim();
                    }
                    // The group column is read only in dema mode, the same flag that was passed to
                    // the query.
                    if(demaAttivo && dr["CodGruppoEquivalenza"] != DBNull.Value)
                    {
                        farmaci.CodGruppoEquivalenza = dr["CodGruppoEquivalenza"].ToString().Trim();
                    }
                }
            }
            return farmaci;
        }
        private FarmaciDiabete GetFarmacoDiabete(int IdFarm)
        {
            FarmaciDiabete farmaciDiabete = null;
            // Same pattern for FarmaciDiabete: first row only, null when the id is absent.
            using (DbDataReader dr = dbInterface.GetFarmacoDiabete(IdFarm))
            {
                if (dr.HasRows)
                {
                    dr.Read();
                    farmaciDiabete = new FarmaciDiabete
                    {
                        IdFarm = Convert.ToInt32(dr["IdFarm"]),
                        Descr = dr["Descr"].ToString().Trim()
                    };
                    if (dr["TipoIns"] != DBNull.Value)
                    {
                        farmaciDiabete.TipoIns = Convert.ToInt16(dr["TipoIns"]);
                    }
                    if (dr["Visibile"] != DBNull.Value)
                    {
                        farmaciDiabete.Visibile = Convert.ToInt16(dr["Visibile"]);
                    }
                    if (dr["Ordine"] != DBNull.Value)
                    {
                        farmaciDiabete.Ordine = Convert.ToInt16(dr["Ordine"]);
                    }
                    if (dr["DescrAbbrev"] != DBNull.Value)
                    {
                        farmaciDiabete.DescrAbbrev = dr["DescrAbbrev"].ToString().Trim();
                    }
                    if (dr["CodFarmaco"] != DBNull.Value)
                    {
                        farmaciDiabete.CodFarmaco = dr["CodFarmaco"].ToString().Trim();
                    }
                    if (dr["PrincAttivo"] != DBNull.Value)
                    {
                        farmaciDiabete.PrincAttivo = dr["PrincAttivo"].ToString().Trim();
                    }
                    if (dr["VisPer"] != DBNull.Value)
                    {
                        farmaciDiabete.VisPer = Convert.ToInt32(dr["VisPer"]);
                    }
                    if (dr["DataAgg"] != DBNull.Value)
                    {
                        farmaciDiabete.DataAgg = (DateTime)dr["DataAgg"];
                    }
                    if (dr["InEsaurimento"] != DBNull.Value)
                    {
                        farmaciDiabete.InEsaurimento = Convert.ToInt16(dr["InEsaurimento"]);
                    }
                    if (dr["UM"] != DBNull.Value)
                    {
                        farmaciDiabete.UM = dr["UM"].ToString().Trim();
                    }
                    if (dr["CodPA"] != DBNull.Value)
                    {
                        farmaciDiabete.CodPA = dr["CodPA"].ToString().Trim();
                    }
                    if (dr["CodGE"] != DBNull.Value)
                    {
                        farmaciDiabete.CodGE = dr["CodGE"].ToString().Trim();
                    }
                }
            }
            return farmaciDiabete;
        }

        private byte[] checkMD5(string filename)
        {
            // The file is hashed as a stream, so it is not loaded into memory all at once.
            using (MD5 md5 = MD5.Create())
            {
                using (FileStream stream = File.OpenRead(filename))
                {
                    return md5.ComputeHash(stream);
                }
            }
        }

        private bool verificaCheckSum(string DbFileName, string chkSumFileName)
        {
            // A missing .chk file fails; otherwise the 16-byte hash must equal the file's bytes
            // exactly, length included, so a .chk holding hex text never matches.
            if (!File.Exists(chkSumFileName))
                return false;

            byte[] chkSum = checkMD5(DbFileName);
            // The whole .chk file is the reference value, with no header and no trimming.
            byte[] chkSumRif = File.ReadAllBytes(chkSumFileName);

            if (chkSum.Length != chkSumRif.Length)
                return false;

            for (int i = 0; i < chkSum.Length; i++)
            {
                if (chkSum[i] != chkSumRif[i])
                    return false;
            }

            return true;
        }

        private string GeneraMd5ControlloDbFarmaci(string versione, DateTime dataRilascio, DateTime dataScadenza)
        {
            MD5 md5 = MD5.Create();

            // Dates are zero-padded as ddMMyyyy, so day 7 of month 3 writes "07" then "03" then
            // the four-digit year. The text is "HH", release date, expiry date, version, "ZZ".
            string testoDaElaborare = "HH" + dataRilascio.ToString("ddMMyyyy") + dataScadenza.ToString("ddMMyyyy") + versione + "ZZ";

            // Encoding.Default depends on the platform (the system ANSI code page on .NET
            // Framework), so a version with non-ASCII characters hashes according to it.
            byte[] hash = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(testoDaElaborare));

            //risultato in esadecimale
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Uppercase hex, 32 characters, compared with Controllo as plain text.
                sb.Append(hash[i].ToString("X2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// metodo che effettua l'esecuzione delle query presenti in uno script
        /// </summary>
        /// <param name="nomeScript"></param>
        private void EseguiScript(string nomeScript)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            string scriptText = null;
            string[] queryArray = null;
            string singleQuery = null;

            // A missing resource runs nothing.
            scriptText = GetEmbeddedResource(nomeScript, assembly);

            if (scriptText == null)
                return;

            queryArray = scriptText.Split(new string[] { "/*~*/" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in queryArray)
            {
                // Line breaks become spaces, so a chunk starting with a -- comment turns into a
                // single comment line and is skipped whole.
                singleQuery = s;
                //rimuove CR LF iniziali
                singleQuery = singleQuery.Replace(Environment.NewLine, " ").TrimStart();

                //rimuove tutti i commenti iniziali e qualsiasi altra linea vuota
                if (singleQuery.Trim() == string.Empty || singleQuery.StartsWith("--"))
                {
                    continue;
                }

                // Called during repair 1, inside the transaction CheckBonificaFarmaci opened.
                dbInterface.ExecuteCommand(singleQuery);
            }
        }

        /// <summary>
        /// Recupera il testo di una embedded resource passando come parametri
        /// il nome della risorsa e l'assembly di riferimento.
        /// Se viene anche passato un name space viene utilizzato per la ricerca della risorsa.
        /// </summary>
        /// <param name="resourceName"></param>
        /// <param name="assembly"></param>
        /// <param name="nameSpace"></param>
        /// <returns></returns>
        private string GetEmbeddedResource(string resourceName, Assembly assembly, string nameSpace = null)
        {
            string resourceFullName = null;
            // Without a namespace the name is looked up in the Script folder of the assembly's
            // resources. Names are case-sensitive, and a missing one gives null.
            if (!string.IsNullOrWhiteSpace(nameSpace))
            {
                resourceFullName = nameSpace + resourceName;
            }
            else
            {
                resourceFullName = "SYMENIX.AggiornamentoFarmaci.ServerManager.Script." + resourceName;
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceFullName))
            {
                if (stream == null)
                {
                    return null;
                }
                else
                {
                    // The resource text is read as UTF-8.
                    using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Classe statica per la gestione del processo di aggiornamento
        /// </summary>
        private static class AggiornamentoManager
        {
            /// <summary>
            /// Percentuale dello stato di progressione dell'aggiornamento (Da 0 a 100).
            /// </summary>
            public static double StatusPercentage = 0;

            /// <summary>
            /// Percentuale dello stato di progressione dell'aggiornamento per le singole tabelle del database (Da 0 a 100).
            /// </summary>
            public static double SubStatusPercentage = 0;

            /// <summary>
            /// Descrizione della parte di aggiornamento.
            /// </summary>
            public static string SubStatusPercentageDescription = string.Empty;

            /// <summary>
            /// Stato di progresso dell'aggiornamento.
            /// </summary>
            public static StatusProgresso StatusProgresso = StatusProgresso.NessunaAzione;

            /// <summary>
            /// Elenco dei messaggi di avanzamento pendenti.
            /// </summary>
            public static List<string> Messaggi = new List<string>();

            /// <summary>
            /// Descrizione dell'errore occorso durante l'aggiornamento.
            /// </summary>
            public static string Errore = string.Empty;

            ///<summary>
            ///Lock object
            ///</summary>
            public static object StatusLock = new object();

            /// <summary>
            /// Token utilizzato per la cancellazione dell'operazione per conto
            /// di altri thread.
            /// </summary>
            public static CancellationTokenSource TokenSource = new CancellationTokenSource();
        }
    }
}
