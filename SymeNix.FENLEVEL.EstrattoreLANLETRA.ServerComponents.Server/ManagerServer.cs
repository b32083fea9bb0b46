using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess.Configuration;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.ADOModels;
using System.Net;
using System.Configuration;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using RestManager = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization.RestManager;
using OptionsCercaInCartelleChiuse = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.OptionsCercaInCartelleChiuse;
using Ipoglicemia = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.Ipoglicemia;
using IpoglicemiaGrave = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.IpoglicemiaGrave;
using PiedeDato = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.PiedeDato;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server
{
    public class ManagerServer
    {
        /// <summary>
        /// Only the constructor that receives the anonymization token and address sets this to
        /// true. When it is true, Extraction loads _campiAnagrafica and builds the patient list
        /// through GetPazientiAnonym instead of GetPazientiAttivi.
        /// </summary>
        bool _anonymizationIsActive;
        /// <summary>
        /// Both service values are passed unchanged to WebAPIRequest and RestManager in
        /// GetPazientiAnonym. They stay null when the short constructor is used, and instances
        /// built that way never enter GetPazientiAnonym.
        /// </summary>
        string _anonymizationServiceToken;
        string _anonymizationServiceAddress;
        /// <summary>
        /// Extraction refreshes this from chkGlucometriche at the start of each run, and
        /// DataExtraction reads it for every patient, so glucometric rows are queried only when the
        /// database reports that they exist.
        /// </summary>
        bool _glucometricheExist;
        /// <summary>
        /// These are the classification codes that CodificheXML treats as non-permanent. Such a
        /// record gets a value only when its date lies between the extraction start and end dates,
        /// while every other code is valued whatever its date. LANLETRA130 is also one of the codes
        /// that can raise the one-year screening flag, so when it is dated outside the range it
        /// sets neither the value nor the flag.
        /// </summary>
        List<string> _classificazioniNonPerm = new List<string>() { "LANLETRA129", "LANLETRA037", "LANLETRA130", "LANLETRA302", "LANLETRA065", "LANLETRA083", "LANLETRA122", "LANLETRA123" };
        /// <summary>
        /// Anonymization field settings are read from the database at the start of an anonymized
        /// run. GetPazientiAnonym filters them down to the fields it asks the service for, and
        /// sends the full list with each request.
        /// </summary>
        List<ImpostazioniAnagrafica> _campiAnagrafica;
        /// <summary>
        /// Both fields are static, so every ManagerServer in the process shares the values passed
        /// to whichever constructor ran last. Extraction hands them to
        /// FileDatiLANLETRA_Manager.Create when it opens the output file.
        /// </summary>
        static string FilePath = "";
        static string IdIstanza = "";

        /// <summary>
        /// This is the instance's only database wrapper, chosen in InitConnections. The request
        /// methods and the background extraction all go through it, and each one opens the
        /// connection at its start and closes it in a finally block.
        /// </summary>
        private ADOServer _ADOServer;

        /// <summary>
        /// Leaves anonymization off, so the patient list is read straight from the database. The
        /// static path and instance id are assigned before the connection is built, so they change
        /// even when InitConnections throws.
        /// </summary>
        public ManagerServer(string ConnStr, int TipoDB, string filePath, string idistanza)
        {
            try
            {
                ManagerServer.FilePath = filePath;
                ManagerServer.IdIstanza = idistanza;
                InitConnections(ConnStr, TipoDB);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like the first constructor but switches anonymization on. Extractions then fetch
        /// patient registry fields from the remote service at the given address, authenticating
        /// with the given token.
        /// </summary>
        public ManagerServer(string ConnStr, int TipoDB, string filePath, string idistanza, string anonymizationServiceToken, string anonymizationServiceAddress)
        {
            try
            {
                _anonymizationIsActive = true;
                _anonymizationServiceToken = anonymizationServiceToken;
                _anonymizationServiceAddress = anonymizationServiceAddress;
                ManagerServer.FilePath = filePath;
                ManagerServer.IdIstanza = idistanza;
                InitConnections(ConnStr, TipoDB);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Public Method

        /// <summary>
        /// Typed form of the status call. The centre id is passed on, but the internal method
        /// reports the single shared run whatever its value.
        /// </summary>
        public ServiceResult<StatoEstrazione> GetStatoEstrazioneLANLETRA(int centerId)
        {
            return GetStatoEstrazioneLANLETRAInternal(centerId);
        }

        /// <summary>
        /// Text form of the status call, for callers that exchange base64 strings. The argument is
        /// ignored and centre 1 is used, which changes nothing because the internal method does not
        /// read the centre. The result is the base64 of the StatoEstrazione JSON, or "0" if
        /// serialization or encoding throws.
        /// </summary>
        public string GetStatoEstrazioneLANLETRA(string json)
        {
            string base64Result;
            try
            {
                var jsonResult = JsonConvert.SerializeObject(GetStatoEstrazioneLANLETRAInternal(1).Result);
                base64Result = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonResult));
            }
            catch (Exception)
            {
                base64Result = "0";
            }

            return base64Result;
        }

        /// <summary>
        /// Typed form of the file request. A null Result with an OK status means the file is not
        /// available in the current state; it does not mean the file is empty.
        /// </summary>
        public ServiceResult<string> GetFileLANLETRA(int centerId)
        {
            return GetFileLANLETRAInternal(centerId);
        }

        /// <summary>
        /// Typed form of the start request. Its Result is "1" when a run was launched and "0" when
        /// it was refused, and it stays null when launching threw.
        /// </summary>
        public ServiceResult<string> StartEstrazioneLANLETRA(DateTime startDate, DateTime endDate, int centerId, int protocolId, DateTime? datacovid)
        {
            return StartEstrazioneLANLETRAInternal(startDate, endDate, centerId, protocolId, datacovid);
        }

        /// <summary>
        /// GetProtocolli and the four survey and code wrappers below pass the base64 JSON string
        /// straight through and let exceptions reach the caller. The start, stop and status
        /// wrappers instead return "0".
        /// </summary>
        public string GetProtocolli(string PARAMS_BASE64)
        {
            return GetProtocolliInternal(PARAMS_BASE64);
        }

        public string GetQuestionarioLANLETRA(string PARAMS_BASE64)
        {
            return GetQuestionarioLANLETRAInternal(PARAMS_BASE64);
        }

        public string SetCodiceLANLETRA(string PARAMS_BASE64)
        {
            return SetCodiceLANLETRAInternal(PARAMS_BASE64);
        }

        public string GetCodiceLANLETRA(string PARAMS_BASE64)
        {
            return GetCodiceLANLETRAInternal(PARAMS_BASE64);
        }

        public string SetQuestionarioLANLETRA(string PARAMS_BASE64)
        {
            return SetQuestionarioLANLETRAInternal(PARAMS_BASE64);
        }

        /// <summary>
        /// Decodes base64 to UTF-8 JSON and reads startDate, endDate, centerId, protocolId and
        /// datacovid by exact, case-sensitive name. A missing key makes GetValue return null, the
        /// call then throws, and the catch turns that into "0". A JSON null for datacovid is
        /// accepted and becomes a null date.
        /// </summary>
        public string StartEstrazioneLANLETRA(string PARAMS_BASE64)
        {
            try
            {
                JObject obj = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64)));

                DateTime startDate = ((JObject)obj).GetValue("startDate").ToObject<DateTime>();
                DateTime endDate = ((JObject)obj).GetValue("endDate").ToObject<DateTime>();
                int centerId = ((JObject)obj).GetValue("centerId").ToObject<int>();
                int protocolId = ((JObject)obj).GetValue("protocolId").ToObject<int>();
                DateTime? datacovid = ((JObject)obj).GetValue("datacovid").ToObject<DateTime?>();

                // Returns "1" when a run was launched and "0" when one was already active or had
                // failed. If launching threw, Result stays null and ToString throws, so a string
                // client gets "0" in that case as well.
                return StartEstrazioneLANLETRAInternal(startDate, endDate, centerId, protocolId, datacovid).Result.ToString();
            }
            catch (Exception)
            {
                return "0";
            }

        }

        /// <summary>
        /// Typed form of the stop request. Its Result is 1 whenever no exception occurs, so it does
        /// not tell the caller whether a run was actually active.
        /// </summary>
        public ServiceResult<int> StopEstrazioneLANLETRA(int centerId)
        {
            return StopEstrazioneLANLETRAInternal(centerId);
        }

        /// <summary>
        /// Ignores its argument and stops the single shared run. It returns "1" whenever the
        /// internal call completes, and "0" only if reading the result throws.
        /// </summary>
        public string StopEstrazioneLANLETRA(string json)
        {
            try
            {
                return StopEstrazioneLANLETRAInternal(1).Result.ToString();
            }
            catch (Exception)
            {
                return "0";
            }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Sets the process-wide engine type first, because GetEmbeddedResource later reads
        /// Constants.CurrentDBEngineType to choose between the SQL and Oracle script folders. A
        /// tipoDB of 2 selects Oracle and any other value selects SQL Server, so 0, 1 and 3 all
        /// give SQL.
        /// </summary>
        private void InitConnections(string localConnectionString, int tipoDB)
        {
            try
            {
                if (tipoDB == 2)
                {   
                    Constants.CurrentDBEngineType = Melvetra.CommonComponents.Core.BaseClasses.DBEngineType.ORACLE;
                }
                else
                {  
                    Constants.CurrentDBEngineType = Melvetra.CommonComponents.Core.BaseClasses.DBEngineType.SQL;
                }

                string connStr;
                // A null or empty connection string falls back to the configured connection named
                // by Constants.CurrentConnectionName.
                if (string.IsNullOrEmpty(localConnectionString))
                {
                    connStr = ConnectionStringsManager.Instance[Constants.CurrentConnectionName];
                }
                else
                {
                    connStr = localConnectionString;
                }

                // The wrapper type follows the flag just set, so the two match when this instance
                // is created. The flag is static, though, and a later instance can change it for
                // the whole process.
                if (Constants.CurrentDBEngineType == Melvetra.CommonComponents.Core.BaseClasses.DBEngineType.SQL)
                {
                    _ADOServer = new SQLServer(connStr);
                }
                else
                {
                    _ADOServer = new ORACLEServer(connStr);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Ignores its argument and returns the protocol list as base64 UTF-8 JSON. The finally
        /// block closes the connection whether the query succeeds or throws.
        /// </summary>
        internal string GetProtocolliInternal(string PARAMS_BASE64)
        {
            try
            {
                _ADOServer.OpenConnection();
                _ADOServer.ClearCommandParameters();

                string jsonResult = JsonConvert.SerializeObject(_ADOServer.GetProtocolli());
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonResult));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ADOServer.CloseConnection();
            }
        }

        /// <summary>
        /// The request is parsed before the try block, so malformed base64 or JSON throws before
        /// the connection is touched. The centerId key is matched ignoring case. When the centre
        /// has no survey, the JSON text "null" is what gets encoded and returned.
        /// </summary>
        internal string GetQuestionarioLANLETRAInternal(string PARAMS_BASE64)
        {
            string base64Result = string.Empty;
            JObject obj = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64)));
            int centerId = obj.GetValue("centerId", StringComparison.OrdinalIgnoreCase).ToObject<int>();

            try
            {
                _ADOServer.OpenConnection();
                _ADOServer.ClearCommandParameters();

                LANLETRASurvay questionario = _ADOServer.GetQuestionarioLANLETRA(centerId);
                if (questionario != null)
                {
                    // Doctor details are stored apart from the survey and joined here by survey
                    // id, replacing whatever list the survey object already held.
                    IEnumerable<LANLETRADoctorDetails> doctorsDetails = _ADOServer.GetDoctorDetails(questionario.Id);
                    questionario.DoctorsDetailList = new ObservableCollection<LANLETRADoctorDetails>(doctorsDetails);
                }

                // The survey and its doctors are serialized together, so the client receives them
                // as one JSON object.
                string jsonResult = JsonConvert.SerializeObject(questionario);
                base64Result = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonResult));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ADOServer.CloseConnection();
            }

            return base64Result;
        }

        /// <summary>
        /// The centerId key is read ignoring case, but "amdcode" must match exactly. A request that
        /// uses another casing makes GetValue return null and throws before the database is opened.
        /// Whatever SetCodiceLANLETRA returns is sent back JSON-encoded.
        /// </summary>
        internal string SetCodiceLANLETRAInternal(string PARAMS_BASE64)
        {
            string base64Result = string.Empty;
            JObject obj = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64)));
            int centerId = obj.GetValue("centerId", StringComparison.OrdinalIgnoreCase).ToObject<int>();
            string lanletraCode = obj.GetValue("amdcode").ToObject<string>();

            try
            {
                _ADOServer.OpenConnection();
                _ADOServer.ClearCommandParameters();

                string jsonResult = JsonConvert.SerializeObject(_ADOServer.SetCodiceLANLETRA(centerId, lanletraCode));
                base64Result = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonResult));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ADOServer.CloseConnection();
            }

            return base64Result;
        }

        /// <summary>
        /// Returns the centre code stored for centerId as base64 JSON, opening the connection for
        /// this single query and closing it afterwards.
        /// </summary>
        internal string GetCodiceLANLETRAInternal(string PARAMS_BASE64)
        {
            string base64Result = string.Empty;
            JObject obj = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64)));
            int centerId = obj.GetValue("centerId", StringComparison.OrdinalIgnoreCase).ToObject<int>();

            try
            {
                _ADOServer.OpenConnection();
                _ADOServer.ClearCommandParameters();

                string jsonResult = JsonConvert.SerializeObject(_ADOServer.GetCodiceLANLETRA(centerId));
                base64Result = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonResult));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ADOServer.CloseConnection();
            }

            return base64Result;
        }

        /// <summary>
        /// Saves a survey and its doctor list inside one transaction. An update is tried first;
        /// when it reports zero rows, the survey is treated as new, takes an id from GetMaxId and
        /// is inserted. The survey's doctor rows are then deleted and reinserted from the submitted
        /// list, so the stored list ends up matching the request row for row.
        /// </summary>
        internal string SetQuestionarioLANLETRAInternal(string PARAMS_BASE64)
        {
            string base64Result = string.Empty;
            JObject obj = JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(Convert.FromBase64String(PARAMS_BASE64)));
            // A missing "survay" key throws here, outside the try block, so no connection or
            // transaction is opened.
            LANLETRASurvay survay = obj.GetValue("survay").ToObject<LANLETRASurvay>();

            try
            {
                _ADOServer.OpenConnection();
                _ADOServer.ClearCommandParameters();
                _ADOServer.BeginTransaction();

                // The input date is stamped on the server and replaces any value the client sent.
                survay.DataInput = DateTime.Now;
                if (_ADOServer.EditQuestionarioLANLETRA(survay) == 0)
                {
                    survay.Id = _ADOServer.GetMaxId("LANLETRASurvay");
                    _ADOServer.AddQuestionarioLANLETRA(survay);
                }

                // Deletion runs once the survey id is final. For a new survey it removes nothing;
                // for an existing one it drops the doctor rows that the client no longer sends.
                _ADOServer.DeleteDoctorsDetail(survay.Id);

                // Each doctor row takes the survey's login, the current time, a fresh id and the
                // survey id. A null DoctorsDetailList throws at this loop, so the commit below is
                // not reached.
                foreach (LANLETRADoctorDetails doctorDetails in survay.DoctorsDetailList)
                {
                    doctorDetails.IdLoginInput = survay.IdLoginInput;
                    doctorDetails.DataInput = DateTime.Now;
                    doctorDetails.Id = _ADOServer.GetMaxId("LANLETRADoctorDetails");
                    doctorDetails.SurvayId = survay.Id;
                    _ADOServer.AddDoctorsDetail(doctorDetails);
                }

                // The returned JSON carries the ids assigned above, which is how the client learns
                // the id of a newly created survey and of its doctor rows.
                string jsonResult = JsonConvert.SerializeObject(survay);
                base64Result = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonResult));

                _ADOServer.CommitTransaction();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ADOServer.CloseConnection();
            }

            return base64Result;
        }

        /// <summary>
        /// Returns the file text only when the state is idle (0) or finished (2). While a run is
        /// active or after a failure, Result is null with an OK status, so callers must look at the
        /// state before treating null as an empty file.
        /// </summary>
        private ServiceResult<string> GetFileLANLETRAInternal(int centerId)
        {
            ServiceResult<string> result = new ServiceResult<string>();

            try
            {  
                // The read happens while StatusLock is held, so a new run cannot switch the state
                // to 1 between the check and the read.
                lock (ExtractionManager.StatusLock)
                {
                    if (ExtractionManager.StatusProgresso == 0 || ExtractionManager.StatusProgresso == 2)
                    {   
                        result.Result = FileDatiLANLETRA_Manager.GetLANLETRAFile();
                    }
                    else
                    {
                        result.Result = null;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = Melvetra.CommonComponents.Core.BaseClasses.Status.KO;
                result.StatusMessage = "Errore durante la lettura del file LANLETRA." + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Copies the percentage, the state and the log errors under the lock so that all three
        /// describe the same moment. Any error text other than "0" switches both counters to -1.
        /// The loop in Extraction then stops updating the percentage, and new starts are refused
        /// until StopEstrazioneLANLETRA puts the state back to 0.
        /// </summary>
        private ServiceResult<StatoEstrazione> GetStatoEstrazioneLANLETRAInternal(int centerId)
        {
            ServiceResult<StatoEstrazione> result = new ServiceResult<StatoEstrazione>();
            result.Result = new StatoEstrazione();

            try
            {
                lock (ExtractionManager.StatusLock)
                {
                    result.Result.stato = ExtractionManager.StatusPercentage;
                    result.Result.statoProgresso = ExtractionManager.StatusProgresso;
                    // The log's error text is returned to the client as it stands; "0" is the
                    // value this method treats as "no errors".
                    result.Result.Eccezione = LogManager.Instance.GetErrors();
                    if (result.Result.Eccezione != "0")
                    {
                        ExtractionManager.StatusPercentage = -1;
                        ExtractionManager.StatusProgresso = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = Melvetra.CommonComponents.Core.BaseClasses.Status.KO;
                result.StatusMessage = "Errore durante la lettura dello stato dell'estrazione LANLETRA." + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// The state check and the switch to 1 happen inside one lock, so two concurrent calls
        /// cannot both see the idle state and launch two runs. The task itself is created after the
        /// lock has been released.
        /// </summary>
        private ServiceResult<string> StartEstrazioneLANLETRAInternal(DateTime startDate, DateTime endDate, int centerId, int protocolId, DateTime? datacovid)
        {
            ServiceResult<string> result = new ServiceResult<string>();
            
            try
            {
                bool avviata = false;
                lock (ExtractionManager.StatusLock)
                {
                    if (ExtractionManager.StatusProgresso == 0 || ExtractionManager.StatusProgresso == 2)
                    {                       
                        ExtractionManager.StatusProgresso = 1;
                        avviata = true;
                    }
                }

                // Only the call that moved the state to running starts the task; a request that
                // arrives while an extraction runs leaves it alone.
                if (avviata)
                {
                    // A fresh source is created for every run, because the previous run disposed
                    // its own in Extraction's finally block. Extraction reads this static field,
                    // so it has to be assigned before the task is started.
                    ExtractionManager.TokenSource = new CancellationTokenSource();

                    // Runs the extraction on a pool thread and returns at once. The caller follows
                    // progress through GetStatoEstrazioneLANLETRA. The token only prevents the task
                    // from starting if it is already cancelled. Stopping a running extraction
                    // depends on the check inside the patient loop.
                    Task.Factory.StartNew(() =>
                    {
                        Extraction(startDate, endDate, centerId, protocolId, datacovid);
                    }, ExtractionManager.TokenSource.Token);

                    // This string becomes the text overload's answer: "1" means launched, while
                    // "0" means refused because the state was 1 or -1.
                    result.Result = "1";
                }
                else
                {
                    result.Result = "0";
                }
            }
            catch (Exception ex)
            {
                // Puts the state back to idle after a failed launch, so the next start is not
                // refused.
                ExtractionManager.StatusProgresso = 0;
                result.Status = Melvetra.CommonComponents.Core.BaseClasses.Status.KO;
                result.StatusMessage = "Errore durante l'avvio dell'estrazione LANLETRA." + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Returns 1 in every case that does not throw, including when no run was active.
        /// </summary>
        private ServiceResult<int> StopEstrazioneLANLETRAInternal(int centerId)
        {
            ServiceResult<int> result = new ServiceResult<int>();

            try
            {  
                lock (ExtractionManager.StatusLock)
                {
                    if (ExtractionManager.StatusProgresso != 0 && ExtractionManager.StatusProgresso != 2)
                    {   
                        // Cancellation is cooperative. The worker only sees it at the top of the
                        // next patient iteration, so the patient currently being processed
                        // finishes first. A failed run (-1) has already ended and disposed its
                        // source, so only the state is reset.
                        if (ExtractionManager.StatusProgresso == 1)
                            ExtractionManager.TokenSource.Cancel();

                        // Resets the progress straight away so a client polling the status sees
                        // idle without waiting for the worker, which also ends on idle.
                        ExtractionManager.StatusPercentage = 0.0;
                        ExtractionManager.StatusProgresso = 0;
                    }
                    result.Result = 1;
                }
            }
            catch (Exception ex)
            {
                result.Status = Melvetra.CommonComponents.Core.BaseClasses.Status.KO;
                result.StatusMessage = "Errore durante lo stop dell'estrazione LANLETRA." + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Body of one background run. It captures the incoming state, updates the schema, reads
        /// the patient list and writes one file entry for each exported patient, then appends the
        /// survey and the indicator line before closing the file. The outcome is kept in
        /// lastStatoProgresso and written back to the shared state in finally, so on success a
        /// poller sees 2 only once the file is closed, the connection released and the log written.
        /// </summary>
        private void Extraction(DateTime startDate, DateTime endDate, int centerId, int protocolId, DateTime? datacovid)
        {
            List<Anagrafica> AnagPazAttiviCompleto = new List<Anagrafica>();
            // This is the state the worker restores when it finishes. It starts as the value read
            // at entry, which is normally 1, becomes 2 on success, -1 on failure and 0 (idle) after
            // a cancellation.
            int lastStatoProgresso = -1;
            // These counters cover active patients only and feed GetIndicatori after the loop.
            int numeroPzAttiviUnAnno_Microalbuminuria = 0;
            int numeroPzAttiviUnAnno_Retinopia = 0;
            int numeroPazAttiviUnAnno_MioCardio = 0;
            int numeroPazAttiviUnAnno_Ictus = 0;
            // numeroPazDaLavorare counts active patients whose fifth indicator is false, and
            // numeroPazAerea counts all active patients. DataExtraction sets that indicator to
            // false for every active patient, so the two counters end up equal.
            int numeroPazDaLavorare = 0;
            int numeroPazAerea = 0;
            // The state is captured under the lock. The finally block writes back the outcome.
            lock (ExtractionManager.StatusLock)
                lastStatoProgresso = ExtractionManager.StatusProgresso;            

            try
            {
                // CommandTimeout is measured in seconds, so each query in this run may take up to
                // fifteen minutes.
                _ADOServer.Command.CommandTimeout = 900;
                _ADOServer.OpenConnection();
                _ADOServer.ClearCommandParameters();

                // Schema scripts are applied before any extraction query, so the tables and codes
                // added by newer scripts exist by the time patient data is read. A failing script
                // throws into the general catch and the run ends as failed.
                AggiornaDB();

                // Read once per run and passed to the patient-list query; both the anonymized
                // query and the direct one receive it.
                bool isFieldTipoSpecialistica = _ADOServer.FieldTipoSpecialistica();
                _glucometricheExist = _ADOServer.chkGlucometriche();

                FileDatiLANLETRA fileLANLETRA = new FileDatiLANLETRA();
                fileLANLETRA.CodiceCentro = centerId;

                // Field settings are loaded only for anonymized runs. GetPazientiAnonym filters
                // them, so they must be in place before that call.
                if (_anonymizationIsActive)
                {
                    _campiAnagrafica = _ADOServer.GetImpostazioniAnagrafica();
                }

                if (_anonymizationIsActive)
                {
                    // Sets the process-wide default protocol for outgoing HTTP calls to TLS 1.2
                    // before the service is contacted. The setting covers all later outgoing
                    // connections of the process, not only this run.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    AnagPazAttiviCompleto = GetPazientiAnonym(centerId, protocolId, startDate, isFieldTipoSpecialistica);
                }
                else
                {
                    AnagPazAttiviCompleto = _ADOServer.GetPazientiAttivi(centerId, protocolId, startDate, isFieldTipoSpecialistica);
                }

                // The file is created before the loop so that each patient can be appended as soon
                // as it is built. It is finished by Close on success, Abort on cancellation, or
                // Clean on any other failure.
                FileDatiLANLETRA_Manager.Create(fileLANLETRA, ManagerServer.FilePath, ManagerServer.IdIstanza);

                for (int iAnag = 0; iAnag < AnagPazAttiviCompleto.Count; iAnag++)
                {
                    //Check if the task has to be terminated.
                    if (ExtractionManager.TokenSource.Token.IsCancellationRequested)
                        ExtractionManager.TokenSource.Token.ThrowIfCancellationRequested();

                    lock (ExtractionManager.StatusLock)
                    {
                        if (ExtractionManager.StatusProgresso != -1)
                        {
                            // The percentage is set before the patient is processed, so it already
                            // counts the patient in progress. With 200 patients, the first
                            // iteration shows 0.5, the iteration with index 49 shows 25.0, and the
                            // last one shows 100.0 while that patient is still being extracted.
                            ExtractionManager.StatusPercentage = ((iAnag + 1) * 100.0) / AnagPazAttiviCompleto.Count;                           
                        }
                    }

                    // Returns null for patients skipped because of their diabetes type; they are
                    // left out of both the file and the counters. An exception inside is rethrown
                    // and ends the whole run through the catch below, not just the current
                    // patient.
                    Dati_Anagrafici anagrafica = DataExtraction(AnagPazAttiviCompleto[iAnag],
                                                                startDate,
                                                                endDate,
                                                                centerId,
                                                                protocolId,
                                                                datacovid);
                    if (anagrafica != null)
                    {
                        // Each patient is wrapped in a one-element list and appended on its own,
                        // so the file grows as the loop runs.
                        FileDatiLANLETRA_Manager.Append(new List<Dati_Anagrafici>() { anagrafica });
                        if (anagrafica.pazienteAttivo)
                        {
                            // The index order is fixed by DataExtraction: 0 retinopathy/nephro
                            // screening, 1 myocardial, 2 stroke, 3 microalbumin codes, 4 is always set
                            // false for active patients.
                            if (anagrafica.isIndicatori[3])
                                numeroPzAttiviUnAnno_Microalbuminuria++;
                            if (anagrafica.isIndicatori[0])
                                numeroPzAttiviUnAnno_Retinopia++;
                            if (anagrafica.isIndicatori[1])
                                numeroPazAttiviUnAnno_MioCardio++;
                            if (anagrafica.isIndicatori[2])
                                numeroPazAttiviUnAnno_Ictus++;
                            if (!anagrafica.isIndicatori[4])
                                numeroPazDaLavorare++;

                            // Counts every active patient. This total is the denominator for the
                            // myocardial and stroke percentages.
                            numeroPazAerea++;
                        }
                    }
                }

                // The survey is read after the loop on the connection that is still open. It is
                // written after the patients, and below it decides whether the centre code goes
                // into the closing line.
                LANLETRASurvay questionarioLANLETRA = _ADOServer.GetQuestionarioLANLETRA(centerId);
                // A centre without a survey has no survey element in the file.
                if (questionarioLANLETRA != null)
                    FileDatiLANLETRA_Manager.AppendQuestionario(questionarioLANLETRA);

                // Argument order matters: GetIndicatori takes the active-patient total fifth and
                // the to-process total sixth. For example, counts of 40 microalbumin, 30 retinal,
                // 5 myocardial and 2 stroke over 50 active patients give "80|60|10|4".
                string percentuali = GetIndicatori(numeroPzAttiviUnAnno_Microalbuminuria, numeroPzAttiviUnAnno_Retinopia, numeroPazAttiviUnAnno_MioCardio, numeroPazAttiviUnAnno_Ictus, numeroPazAerea, numeroPazDaLavorare);
                // The centre code is taken from the first patient. It is appended only when a
                // survey exists and at least one patient was read, which avoids an index error on
                // an empty list; otherwise its field stays empty.
                if (questionarioLANLETRA != null && AnagPazAttiviCompleto.Any())
                    percentuali += "|" + AnagPazAttiviCompleto[0].CodiceLANLETRA + "|";
                else
                    percentuali += "||";

                // Close receives the four percentages followed by the centre code between bars, or
                // by "||" when the code is left out.
                FileDatiLANLETRA_Manager.Close(percentuali);              

                // Reached only after the file has been closed, so a state of 2 means a complete
                // file is available to GetFileLANLETRA.
                lastStatoProgresso = 2;
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is written to the log. Then Abort is called on both the log and the
                // file manager instead of Close, and the run ends idle (0), so a new start is
                // accepted straight away.
                LogManager.Instance.AddException(0, ex);
                LogManager.Instance.Abort();
                FileDatiLANLETRA_Manager.Abort();
                lastStatoProgresso = 0;
            }
            catch (Exception ex)
            {
                // Errors raised in DataExtraction have already been logged there with the patient
                // id before they arrive here. The state becomes -1, which a poller sees at once
                // and which refuses new starts until a stop.
                LogManager.Instance.AddException(0, ex);
                ExtractionManager.StatusProgresso = -1;
                lastStatoProgresso = -1;
                // Closes the temp writer, so the next run can delete and recreate its file.
                FileDatiLANLETRA_Manager.Clean(FileDatiLANLETRA_Manager._tempFileLANLETRAPath);
            }
            finally
            {
                // Closing the connection here covers success, cancellation and failure alike.
                _ADOServer.CloseConnection();
                // The source is disposed here; Stop cancels only a running extraction, so it does
                // not act on a disposed source.
                ExtractionManager.TokenSource.Dispose();

                // The log is written whatever the outcome, except after a cancellation, whose log
                // Abort has already written. The total passed is the size of the fetched patient
                // list, not the number of patients actually written.
                if (lastStatoProgresso != 0)
                    LogManager.Instance.WriteAll(AnagPazAttiviCompleto.Count);

                lock (ExtractionManager.StatusLock)
                    ExtractionManager.StatusProgresso = lastStatoProgresso;
            }
        }

        #region Funzioni Aggiunte

        /// <summary>
        /// Turns the counts into four percentages joined by "|", each formatted with up to two
        /// decimals in the current culture. The first two are divided by the sixth argument and the
        /// last two by the fifth; for example, 2 out of 3 gives "66.67", or "66,67" under a culture
        /// that uses a decimal comma. Because the counts are whole numbers, the 0.1 thresholds only
        /// check that each total is at least 1, and if either total is zero the result is
        /// "0|0|0|0".
        /// </summary>
        private string GetIndicatori(double indMicroalbuminuria, double indRetinopia, double indMioCardio, double indIctus, double totPazienti, double totPazAttiviUnAnno)
        {
            if (totPazienti > 0.1 && totPazAttiviUnAnno > 0.1)
                return (indMicroalbuminuria / totPazAttiviUnAnno * 100.0).ToString("0.##") + "|" +
                       (indRetinopia / totPazAttiviUnAnno * 100.0).ToString("0.##") + "|" +
                       (indMioCardio / totPazienti * 100.0).ToString("0.##") + "|" +
                       (indIctus / totPazienti * 100.0).ToString("0.##");

            return "0|0|0|0";
        }

        /// <summary>
        /// Reads only the first row returned for the patient. A database null, or no row at all,
        /// leaves TipoDiabete and DataDiabete as they already were on the object, and
        /// DataExtraction then treats a null type as a patient to skip.
        /// </summary>
        private void GetTipoDataDiabete(Anagrafica anagrafica)
        {
            using (var reader = _ADOServer.GetTipoDataDiabete(anagrafica.IdAna))
            {
                if (reader.HasRows)
                {
                    reader.Read();

                    if (reader["TipoDiabete"] != DBNull.Value)
                        anagrafica.TipoDiabete = Convert.ToInt32(reader["TipoDiabete"]);

                    if (reader["DataDiabete"] != DBNull.Value)
                        anagrafica.DataDiabete = (DateTime)reader["DataDiabete"];
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the active-patient list in two steps: the local query supplies the ids, and the
        /// anonymization service supplies the registry fields for them in batches. Each patient the
        /// service returns carries Indice, its position within the batch, and that position is used
        /// to copy the service values onto the matching local record. A batch is kept only when the
        /// service found at least one patient in it; in that case all of the batch's local records
        /// are kept, including those the service did not return, which keep their local values.
        /// </summary>
        private List<Anagrafica> GetPazientiAnonym(int idCentro, int protocollo, DateTime? DataDa, bool FieldTipoSpecialistica)
        {
            List<Anagrafica> anagrafiche = _ADOServer.GetPazientiAttiviAnonym(idCentro, protocollo, DataDa, FieldTipoSpecialistica);

            #region Import
            //Importazione dei dati anagafici dai servizio....
            int maxBatchSize = 5000;

            // A configured batch size of zero or less is replaced with 5000.
            if (int.TryParse(ConfigurationManager.AppSettings["SYMENIX.Anonymization.BatchSize"], out maxBatchSize))
                if (maxBatchSize <= 0)
                    maxBatchSize = 5000;

            //Si splite la lista degli idAna per non forzare il micro servizio.
            var vectBatchIdAna = anagrafiche.Split(maxBatchSize);

            // When splitting yields no batches, the list read locally is returned unchanged.
            if (vectBatchIdAna.Count() > 0)
            {
                anagrafiche = new List<Anagrafica>();
                List<int> vectIdAna = null;

                // CercaInCartelleChiuse is set to Tutte. The fields to read are exactly the ones
                // CopyAnagDatiFieldValues copies, plus IdAna.
                InputRicercaPazienti inputRicerca = new InputRicercaPazienti
                {
                    CercaInCartelleChiuse = OptionsCercaInCartelleChiuse.Tutte,
                    CampiDaLeggere = new List<string>()
                    {
                        "IdAna", "Sesso", "DDN", "CodComuneNascita", "CodComune", "CodUSL", "ANScolarita", "ANStatoCivile", "ANProfessione", "ANRazza", "GesIntegrata", "DataInputGesIntegrata", "DataStatoCart", "StatoCart", "StatoNascita"
                    }
                };

                // The settings are filtered before "Indice" is added to CampiDaLeggere, so Indice
                // is not among the FieldsToSelect.
                List<ImpostazioniAnagrafica> anagFields = _campiAnagrafica.Where(x => inputRicerca.CampiDaLeggere.Contains(x.Nome)).ToList();
                // One request object serves every batch; only ListaIdAna changes from one call to
                // the next.
                WebAPIRequest request = new WebAPIRequest(_anonymizationServiceToken) { CampiAnagrafica = _campiAnagrafica, FieldsToSelect = anagFields, InputRicerca = inputRicerca };
                // Add "Indice" field to verify that the patient has been found with the right Idana
                inputRicerca.CampiDaLeggere.Add("Indice");
                // The model generator is built from the same field settings that are sent to the
                // service.
                ModelGenerator belClasses = new ModelGenerator("Anagrafica", _campiAnagrafica);

                int idx = 0;

                foreach (var el in vectBatchIdAna)
                {
                    // The batch is materialized once so that Indice values from the service can
                    // index it directly. Position k in the service reply is not assumed to match
                    // position k in the batch.
                    var anagraficheToIntegrate = el.ToList();
                    vectIdAna = el.Select(c => c.IdAna).ToList();

                    // A new RestManager is created for each batch, always pointing at the
                    // configured service address.
                    RestManager Rest = new RestManager(_anonymizationServiceAddress);
                    request.ListaIdAna = vectIdAna;
                    // Wrapping the request in an anonymous object sends it as a JSON body of the
                    // form {"request": {...}}.
                    Newtonsoft.Json.Linq.JObject objectJson = Newtonsoft.Json.Linq.JObject.FromObject(new
                    {
                        request
                    });

                    // Posts to the GetListaPazienti action of AnagraficaAnonym. A KO status
                    // throws, which ends the whole extraction as failed instead of skipping the
                    // batch.
                    var jsonResult = Rest.ExecuteRequest<JObject, ServiceResult<OutputRicercaPazienti>>("AnagraficaAnonym", "GetListaPazienti", objectJson, "POST");
                    if (jsonResult.Status == Melvetra.CommonComponents.Core.BaseClasses.Status.KO)
                        throw new Exception(jsonResult.StatusMessage);

                    if (vectIdAna != null && vectIdAna.Count > 0 && jsonResult.Result.NumeroPazientiTrovati > 0)
                    {
                        // If the anagrafiche fetch has found at least one 'anagrafica' has to move forward with integration 
                        var anagraficheIntegration = jsonResult.Result.PazientiJson.Select(ana => JsonConvert.DeserializeObject<Anagrafica>(ana)).ToList();

                        for (int k = 0; k < anagraficheIntegration.Count; k++)
                        {
                            // Indice.Value throws when a returned patient has no index, and an
                            // index outside the batch throws as well; either case ends the run.
                            idx = anagraficheIntegration[k].Indice.Value;
                            CopyAnagDatiFieldValues(anagraficheIntegration[k], anagraficheToIntegrate[idx]);
                        }

                        // The local records, now updated with the service values, are what the
                        // extraction goes on to use; the deserialized service objects are
                        // discarded.
                        anagrafiche.AddRange(anagraficheToIntegrate);
                    }
                }
            }
            #endregion
            return anagrafiche;
        }

        /// <summary>
        /// Copies every field requested from the service except IdAna, plus Indice. A field added
        /// to CampiDaLeggere in GetPazientiAnonym reaches the local record only if a matching line
        /// is also added here.
        /// </summary>
        private void CopyAnagDatiFieldValues(Anagrafica source, Anagrafica dest)
        {
            dest.Indice = source.Indice;
            dest.ANProfessione = source.ANProfessione;
            dest.ANRazza = source.ANRazza;
            dest.ANScolarita = source.ANScolarita;
            dest.ANStatoCivile = source.ANStatoCivile;
            dest.CodComuneNascita = source.CodComuneNascita;
            dest.CodComune = source.CodComune;
            dest.CodUSL = source.CodUSL;
            dest.DDN = source.DDN;
            dest.Sesso = source.Sesso;
            dest.GesIntegrata = source.GesIntegrata;
            dest.DataInputGesIntegrata = source.DataInputGesIntegrata;
            dest.DataStatoCart = source.DataStatoCart;
            dest.StatoCart = source.StatoCart;
            dest.StatoNascita = source.StatoNascita;
        }

        /// <summary>
        /// Builds one patient's export entry. Patients with no diabetes type, or with type 1, are
        /// counted in LogManager.NoDiabete and yield null. Every other patient yields an entry
        /// holding all of their records, and that entry is marked active, with indicator flags,
        /// only when it meets the conditions at the end. Records appear in the entry in the order
        /// of the calls below.
        /// </summary>
        private Dati_Anagrafici DataExtraction(Anagrafica anagrafica, DateTime startDate, DateTime endDate, int centerId, int protocolId, DateTime? datacovid)
        {
            Dati_Anagrafici dati = null;
            DateTime dataUltimaPrescrizioneDiabete = DateTime.MinValue;
            int idPrescDiabeteTrovato = 0;

            try
            {  
                // TipoDiabete and DataDiabete are filled before the type check, so the check sees
                // the database values.
                GetTipoDataDiabete(anagrafica);

                if (anagrafica.TipoDiabete == null || anagrafica.TipoDiabete == 1)
                {
                    LogManager.Instance.NoDiabete++;
                    return null;
                }

                List<StileDiVita> lstStiliDiVita = new List<StileDiVita>();
                List<AnamnesiGravidanza> lstAnamnesiGravidanza = new List<AnamnesiGravidanza>();
                List<Glucometriche> lstGlucometriche = new List<Glucometriche>();
                List<Prescrizione> lstPrescrizioni = new List<Prescrizione>();
                List<Farmaci> lstFarmaci = new List<Farmaci>();
                List<Esami> lstEsami = new List<Esami>();
                List<Winsor> lstEsamiWinsor = new List<Winsor>();
                List<ValoriNumRangeLab> lstRange = new List<ValoriNumRangeLab>();
                List<Codifiche> lstCodifiche = new List<Codifiche>();
                List<Codifiche> lstCodifiche2 = new List<Codifiche>();
                List<PiedeDato> lstpiedeDato = new List<PiedeDato>();
                List<CodificheFarmaci> lstCodificheFarmaci = new List<CodificheFarmaci>();
                List<PrescrizionePresidio> lstPrescrizioniPresidi = new List<PrescrizionePresidio>();
                List<AutocontrolloDato> lstGlucemiaCapillare = new List<AutocontrolloDato>();
                List<QuestionariRisultato> lstQuestionari = new List<QuestionariRisultato>();
                List<Reminder> lstReminder = new List<Reminder>();

                List<StoricoRisultatoAI> lstStoricoRisultatiAI = new List<StoricoRisultatoAI>();
                List<LogLampeggio> lstLogLampeggiIA = new List<LogLampeggio>();

                Dati_Anagrafici output = new Dati_Anagrafici();

                List<QualitaVita> lstQualitaVita = new List<QualitaVita>();
                List<Codifiche> lstCodificheICD9 = new List<Codifiche>();
                List<IpoglicemiaGrave> lstIpoglicemieGravi = new List<IpoglicemiaGrave>();
                List<Ipoglicemia> lstIpoglicemie = new List<Ipoglicemia>();

                List<AutoControlloOrarioPasti> lstAutocontrolliOrariPasti = new List<AutoControlloOrarioPasti>();

                List<Scheda> schede = new List<Scheda>();

                List<EsameStrumentale> esamiStrumentali = new List<EsameStrumentale>();
                List<Codifiche> lstClassificazioneCovid = new List<Codifiche>();

                List<AnamnesiDiabetologica> lstAnamnesiDiabetologica = new List<AnamnesiDiabetologica>();
                List<UsoTecnologie> lstTecnologie = new List<UsoTecnologie>();

                // Read for each patient and passed to AnagraficaXML and AnamnesiDiabetologicaXML:
                // -1 selects the plain type codes, and any other value selects the 100-based
                // codes.
                int diabeteOld = _ADOServer.IsTipoDiabeteOld();

                // Set before AnagraficaXML, which reads it to write AMDA041.
                anagrafica.FamPrimoGradoDiab2 = _ADOServer.IsFamiliareDiabeticoTipo2(anagrafica.IdAna);

                // The demographic fields are filled first, so they are present on the entry even
                // if a later query throws and the run ends.
                AnagraficaXML(anagrafica, output, diabeteOld);

                lstAnamnesiDiabetologica = _ADOServer.GetAnamnesiDiabetologica(anagrafica.IdAna);

                AnamnesiDiabetologicaXML(lstAnamnesiDiabetologica, diabeteOld, output);

                lstStiliDiVita = _ADOServer.GetStiliDiVita(anagrafica.IdAna);

                StiliDiVitaXML(lstStiliDiVita, output);

                lstAnamnesiGravidanza = _ADOServer.GetAnamnesiGravidanza(anagrafica.IdAna, startDate, endDate);

                AnamnesiGravidanzaXML(lstAnamnesiGravidanza, output);

                if (_glucometricheExist)
                {
                    lstGlucometriche = _ADOServer.GetGlucometriche(anagrafica.IdAna, startDate, endDate);

                    GlucometricheXML(lstGlucometriche, output);
                }

                // When no prescription falls within the range, the patient's last date from
                // CercaUltimaData is checked. If one exists, prescriptions are read again with no
                // end date, and the first one's IdPrescr is kept in idPrescDiabeteTrovato.
                lstPrescrizioni = _ADOServer.GetPrescrizioni(anagrafica.IdAna, startDate, endDate);
                if (!lstPrescrizioni.Any())
                {
                    dataUltimaPrescrizioneDiabete = _ADOServer.CercaUltimaData(anagrafica.IdAna, startDate, endDate);

                    if (dataUltimaPrescrizioneDiabete != DateTime.MinValue)
                    {
                        lstPrescrizioni = _ADOServer.GetPrescrizioni(anagrafica.IdAna, startDate, null);
                        if (lstPrescrizioni.Any())
                        {
                            idPrescDiabeteTrovato = lstPrescrizioni[0].IdPrescr;
                        }
                    }
                }

                bool dietaOmicroInfusori = PrescrizioniXML(lstPrescrizioni, output, endDate);

                lstFarmaci = _ADOServer.GetFarmaciDiabete(anagrafica.IdAna, startDate, endDate);

                if (!lstFarmaci.Any() && dataUltimaPrescrizioneDiabete == DateTime.MinValue && idPrescDiabeteTrovato != 0)
                {
                    lstFarmaci = _ADOServer.GetFarmaciDiabetePrecedenti(anagrafica.IdAna, idPrescDiabeteTrovato);
                }

                // True when at least one diabetes drug in the list is dated within one year before
                // endDate; this is one of the conditions for an active patient.
                bool pazconTerapiaValida = FarmaciXML(lstFarmaci, output, endDate);

                // lstFarmaci is reused for the other drugs once the diabetes drugs have been
                // written.
                lstFarmaci = _ADOServer.GetAltriFarmaci(anagrafica.IdAna, startDate, endDate);

                if (!lstFarmaci.Any() && dataUltimaPrescrizioneDiabete == DateTime.MinValue && idPrescDiabeteTrovato != 0)
                {
                    lstFarmaci = _ADOServer.GetAltriFarmaciPrecedenti(anagrafica.IdAna, idPrescDiabeteTrovato);
                }

                AltriFarmaciXML(lstFarmaci, output, endDate);

                lstEsami = _ADOServer.GetEsami(anagrafica.IdAna, startDate, endDate);

                // Element [0] is true when a glycated haemoglobin code (LANLETRA002/004/005) falls
                // within one year of endDate. Element [1] is true when one of the listed
                // microalbumin/renal codes does.
                bool[] indicatori = EsamiXML(lstEsami, output, endDate);

                bool hbGlicIndicatore = indicatori[0];
                bool microalbuminuriaIndicatore = indicatori[1];

                // Lab range settings are read only when the patient has index rows. WinsorXML uses
                // them only as a fallback for rows that lack their own ranges, and it looks up
                // these same two ids.
                lstEsamiWinsor = _ADOServer.EsportaIndiceWinsor(anagrafica.IdAna, startDate, endDate);
                if (lstEsamiWinsor.Any())
                {
                    lstRange = _ADOServer.GetValoriNumRangeLab(new List<int> { -1326, -1327 }, centerId);
                }

                WinsorXML(lstEsamiWinsor, lstRange, output);

                lstCodifiche = _ADOServer.GetSchedeCodifiche(anagrafica.IdAna, startDate, endDate);
                // The three flags come back in a fixed order that the indicator block below relies
                // on: the one-year screening codes first, then LANLETRA047, then the codes
                // LANLETRA071, LANLETRA307 and LANLETRA303.
                bool[] pazconPatologie = CodificheXML(lstCodifiche, output, startDate, endDate);

                // lstCodificheICD9 first holds the services read by GetPrestazioni, and is reused
                // further down for the ICD9 classification rows.
                lstCodificheICD9 = _ADOServer.GetPrestazioni(anagrafica.IdAna, startDate, endDate);

                // True when one of the listed renal screening codes is dated within one year
                // before endDate. It is combined with the first classification flag to form the
                // first indicator.
                bool lastNefroScreening = CodificheXMLPrestazioni(lstCodificheICD9, output, endDate);

                // The same foot rows feed two writers: PiedeXML writes the risk and examination
                // records, and SensibilitaPerifericaXML writes the sensitivity result.
                lstpiedeDato = _ADOServer.GetPiedeDati(anagrafica.IdAna, startDate, endDate);

                PiedeXML(lstpiedeDato, output);

                SensibilitaPerifericaXML(lstpiedeDato, output);

                lstCodificheFarmaci = _ADOServer.GetCodificheFarmaci(anagrafica.IdAna, startDate, endDate);

                CodificheFarmaciXML(lstCodificheFarmaci, output);

                lstPrescrizioniPresidi = _ADOServer.GetPresidi(anagrafica.IdAna, startDate, endDate);

                PresidiXML(lstPrescrizioniPresidi, output);

                lstGlucemiaCapillare = _ADOServer.GetGlicemie(anagrafica.IdAna, startDate, endDate);

                GlicemieXML(lstGlucemiaCapillare, output);

                lstQuestionari = _ADOServer.GetQuestionari(anagrafica.IdAna, startDate, endDate);

                QuestionariXML(lstQuestionari, output);

                lstIpoglicemieGravi = _ADOServer.GetIpoglicemiaGrave(anagrafica.IdAna, 198);

                IpoGraviXML(lstIpoglicemieGravi, output);

                lstIpoglicemie = _ADOServer.GetIpoglicemia(anagrafica.IdAna, 198);

                IpoQuestionariXML(lstIpoglicemie, output);

                lstReminder = _ADOServer.GetReminders(anagrafica.IdAna, startDate, endDate);

                RemindersXML(lstReminder, output);

                GestioneIntegrataXML(anagrafica, output);

                // Telemedicine and home-care checks each add one dateless record only when the
                // database reports them for the range.
                if (_ADOServer.IsTelemedicina(anagrafica.IdAna, startDate, endDate, centerId, _ADOServer))
                {
                    TelemedicinaXML(output);
                }

                if (_ADOServer.IsAssistenzaDomiciliare(anagrafica.IdAna, startDate, endDate, centerId, _ADOServer))
                {
                    AssistenzaDomiciliareXML(output);
                }

                lstQualitaVita = _ADOServer.GetQualitaVita(anagrafica.IdAna, startDate, endDate);

                QualitaVitaXML(lstQualitaVita, output);

                lstCodificheICD9 = _ADOServer.GetSchedeCodificheICD9(anagrafica.IdAna, startDate, endDate);

                CodificheXMLICD9(lstCodificheICD9, output);

                AnagraficaDecesso(anagrafica, output);

                Scolarita(anagrafica, output);

                ANProfessione(anagrafica, output);

                Origine(anagrafica, output);

                StatoCivile(anagrafica, output);

                // When the patient has no targets of their own, the set read with id 0 is written
                // in their place, so a patient always gets LANLETRA264 records whenever that
                // shared set exists.
                lstAutocontrolliOrariPasti = _ADOServer.GetTargets(anagrafica.IdAna);

                AutocontrolloOrariXML(lstAutocontrolliOrariPasti, output);

                if (!lstAutocontrolliOrariPasti.Any())
                {
                    lstAutocontrolliOrariPasti = _ADOServer.GetTargets(0);

                    AutocontrolloOrariXML(lstAutocontrolliOrariPasti, output);
                }

                // The COVID forms and instrumental exams are bounded by datacovid rather than by
                // startDate.
                schede = _ADOServer.GetSchedeCovid(anagrafica.IdAna, datacovid, endDate);

                SchedeXml(schede, output);

                esamiStrumentali = _ADOServer.GetEsamiStrumentaliCovid(anagrafica.IdAna, datacovid, endDate);

                EsamiStrumentaliXml(esamiStrumentali, output);

                lstClassificazioneCovid = _ADOServer.GetClassificazioniCovid(anagrafica.IdAna, startDate, endDate);

                classificazioniCovidXml(lstClassificazioneCovid, output);

                // Reading technology use is the one step allowed to fail without ending the run.
                // Any exception is swallowed, and the patient is exported without those records.
                try
                {
                    lstTecnologie = _ADOServer.GetUsoTecnologie(anagrafica.IdAna);

                    usoTecnologieXml(lstTecnologie, output);
                }
                catch (Exception)
                {

                }

                #region Indicatori
                bool conDataDiabete = false;

                // The active check depends on DiabData being set; GetTipoDataDiabete fills
                // DataDiabete, which is a different property.
                if (anagrafica.DiabData != null)
                    conDataDiabete = true;

                // The entry is returned for every patient that gets this far, whether or not it
                // turns out to be active.
                dati = output;

                // A patient counts as active only when all of these hold: a glycated haemoglobin
                // exam falls within the last year, the diet or therapy condition is met,
                // TipoDiabete is 5, and a diabetes date is present.
                bool pazCoerentiTipoDiabete = hbGlicIndicatore && (dietaOmicroInfusori || pazconTerapiaValida) && anagrafica.TipoDiabete == 5;

                if (pazCoerentiTipoDiabete && conDataDiabete)
                {
                    dati.pazienteAttivo = true;
                    // Only active patients get indicator values. For the others, the flags stay as
                    // Dati_Anagrafici created them, and Extraction does not read them.
                    dati.isIndicatori[0] = lastNefroScreening || pazconPatologie[0];
                    dati.isIndicatori[1] = pazconPatologie[1];
                    dati.isIndicatori[2] = pazconPatologie[2];
                    dati.isIndicatori[3] = microalbuminuriaIndicatore;
                    dati.isIndicatori[4] = false;
                }
                #endregion
            }
            catch (Exception exc)
            {
                // The patient id is logged before the rethrow, so the log names the patient whose
                // data stopped the run.
                LogManager.Instance.AddException(anagrafica.IdAna, exc);
                dati = null;
                throw exc;
            }

            return dati;
        }

        #region LANLETRA XML

        /// <summary>
        /// Fills the fixed demographic fields of the entry. Dates use yyyy-MM-dd, AMDA023 keeps
        /// only the year of the diabetes date, and absent values become empty strings.
        /// </summary>
        private void AnagraficaXML(Anagrafica anag, Dati_Anagrafici anagrafica, int diabeteOld)
        {
            anagrafica.AMDA001 = anag.CodiceLANLETRA != null ? anag.CodiceLANLETRA.ToString().Trim() : "";
            // AMDA002 is derived from IdAna through Cryptography.CodificaPasswordNew, so the raw
            // internal id is not written into this field.
            anagrafica.AMDA002 = Cryptography.CodificaPasswordNew(anag.IdAna.ToString());
            anagrafica.AMDA004 = anag.DDN == null ? "" : anag.DDN.Value.ToString("yyyy-MM-dd");
            anagrafica.AMDA005 = anag.Sesso;
            anagrafica.AMDA020 = anag.Data == null ? "" : anag.Data.Value.ToString("yyyy-MM-dd");
            // AMDA023 reads DiabData, the same field that the active-patient check in
            // DataExtraction tests.
            anagrafica.AMDA023 = anag.DiabData == null ? "" : anag.DiabData.Value.Year.ToString();
            anagrafica.AMDA036 = anag.DataStatoCart == null ? "" : anag.DataStatoCart.Value.ToString("yyyy-MM-dd");
            anagrafica.AMDA040 = anag.StatoNascita == null ? "" : anag.StatoNascita.ToString();

            if (anagrafica.AMDA040 == "" && !string.IsNullOrEmpty(anag.CodComuneNascita))
                anagrafica.AMDA040 = "100";

            // AMDA041 is written on every entry, as "S" or "N"; it is never left empty.
            if (anag.FamPrimoGradoDiab2)
                anagrafica.AMDA041 = "S";
            else
                anagrafica.AMDA041 = "N";

            // Maps the type to AMDA024 using the same two tables as CodificaTipoDiabete, so the
            // two must be changed together. With diabeteOld -1, codes 1 to 17 are kept as they are
            // and 19, 20, 21 become 18, 19, 20. Otherwise 100 is added to 1 to 17 and to 24 to 29,
            // and 19 to 21 become 118 to 120. 0 stays "0", and any other value, such as 18 or 22,
            // gives an empty string.
            if (diabeteOld == -1)
            {
                switch (anag.TipoDiabete)
                {
                    case 1:
                        anagrafica.AMDA024 = "1";
                        break;
                    case 2:
                        anagrafica.AMDA024 = "2";
                        break;
                    case 3:
                        anagrafica.AMDA024 = "3";
                        break;
                    case 4:
                        anagrafica.AMDA024 = "4";
                        break;
                    case 5:
                        anagrafica.AMDA024 = "5";
                        break;
                    case 6:
                        anagrafica.AMDA024 = "6";
                        break;
                    case 7:
                        anagrafica.AMDA024 = "7";
                        break;
                    case 8:
                        anagrafica.AMDA024 = "8";
                        break;
                    case 9:
                        anagrafica.AMDA024 = "9";
                        break;
                    case 10:
                        anagrafica.AMDA024 = "10";
                        break;
                    case 11:
                        anagrafica.AMDA024 = "11";
                        break;
                    case 12:
                        anagrafica.AMDA024 = "12";
                        break;
                    case 13:
                        anagrafica.AMDA024 = "13";
                        break;
                    case 14:
                        anagrafica.AMDA024 = "14";
                        break;
                    case 15:
                        anagrafica.AMDA024 = "15";
                        break;
                    case 16:
                        anagrafica.AMDA024 = "16";
                        break;
                    case 17:
                        anagrafica.AMDA024 = "17";
                        break;
                    case 19:
                        anagrafica.AMDA024 = "18";
                        break;
                    case 20:
                        anagrafica.AMDA024 = "19";
                        break;
                    case 21:
                        anagrafica.AMDA024 = "20";
                        break;
                    case 0:
                        anagrafica.AMDA024 = "0";
                        break;
                    default:
                        anagrafica.AMDA024 = "";
                        break;
                }
            }
            else
            {
                switch (anag.TipoDiabete)
                {
                    case 1:
                        anagrafica.AMDA024 = "101";
                        break;
                    case 2:
                        anagrafica.AMDA024 = "102";
                        break;
                    case 3:
                        anagrafica.AMDA024 = "103";
                        break;
                    case 4:
                        anagrafica.AMDA024 = "104";
                        break;
                    case 5:
                        anagrafica.AMDA024 = "105";
                        break;
                    case 6:
                        anagrafica.AMDA024 = "106";
                        break;
                    case 7:
                        anagrafica.AMDA024 = "107";
                        break;
                    case 8:
                        anagrafica.AMDA024 = "108";
                        break;
                    case 9:
                        anagrafica.AMDA024 = "109";
                        break;
                    case 10:
                        anagrafica.AMDA024 = "110";
                        break;
                    case 11:
                        anagrafica.AMDA024 = "111";
                        break;
                    case 12:
                        anagrafica.AMDA024 = "112";
                        break;
                    case 13:
                        anagrafica.AMDA024 = "113";
                        break;
                    case 14:
                        anagrafica.AMDA024 = "114";
                        break;
                    case 15:
                        anagrafica.AMDA024 = "115";
                        break;
                    case 16:
                        anagrafica.AMDA024 = "116";
                        break;
                    case 17:
                        anagrafica.AMDA024 = "117";
                        break;
                    case 19:
                        anagrafica.AMDA024 = "118";
                        break;
                    case 20:
                        anagrafica.AMDA024 = "119";
                        break;
                    case 21:
                        anagrafica.AMDA024 = "120";
                        break;
                    case 24:
                        anagrafica.AMDA024 = "124";
                        break;
                    case 25:
                        anagrafica.AMDA024 = "125";
                        break;
                    case 26:
                        anagrafica.AMDA024 = "126";
                        break;
                    case 27:
                        anagrafica.AMDA024 = "127";
                        break;
                    case 28:
                        anagrafica.AMDA024 = "128";
                        break;
                    case 29:
                        anagrafica.AMDA024 = "129";
                        break;
                    case 0:
                        anagrafica.AMDA024 = "0";
                        break;
                    default:
                        anagrafica.AMDA024 = "";
                        break;
                }
            }

            // Values outside 1–5 leave LANLETRA260 unset here. Origine adds the same text separately as
            // a record.
            switch (anag.ANRazza)
            {
                case 1:
                    anagrafica.LANLETRA260 = "Caucasica";
                    break;
                case 2:
                    anagrafica.LANLETRA260 = "Africana";
                    break;
                case 3:
                    anagrafica.LANLETRA260 = "Asiatica";
                    break;
                case 4:
                    anagrafica.LANLETRA260 = "Aborigena";
                    break;
                case 5:
                    anagrafica.LANLETRA260 = "Amerinda";
                    break;
            }
        }

        /// <summary>
        /// Writes one LANLETRA601 record per diabetology history row, coded with the same tables used
        /// for AMDA024.
        /// </summary>
        private void AnamnesiDiabetologicaXML(List<AnamnesiDiabetologica> anamnesidiabetologica, int diabeteOld, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < anamnesidiabetologica.Count; i++)
            {
                var row = anamnesidiabetologica[i];

                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA601";
                dati.Data = row.Data;
                // Each history row keeps its own date and type, so a patient can carry several
                // LANLETRA601 records over time.
                dati.Valore = CodificaTipoDiabete(row.TipoDiabete, diabeteOld);

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Turns each lifestyle row into text and numeric records dated with the row date.
        /// LANLETRA097 is written for every row, with an empty value when Fumatore is not 1, 2 or
        /// 3, while the other codes appear only when their source value is present.
        /// </summary>
        private void StiliDiVitaXML(List<StileDiVita> stilidivita, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < stilidivita.Count; i++)
            {
                var row = stilidivita[i];

                Dati_Testo dati;
                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA097";
                dati.Data = row.Data;
                switch (row.Fumatore)
                {
                    case 1:
                        dati.Valore = "N";
                        break;
                    case 2:
                        dati.Valore = "S";
                        break;
                    case 3:
                        dati.Valore = "EX";
                        break;
                    default:
                        dati.Valore = "";
                        break;
                }
                anagrafica.Dati.Add(dati);

                // Numeric records put -1 in the drug, meal, frequency and range fields they do not
                // use. LANLETRA098 needs a count above zero, so a stored zero produces no record.
                if (row.NumSigGiorno != null && row.NumSigGiorno > 0)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA098";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.NumSigGiorno == null ? "" : row.NumSigGiorno.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }

                // The quit date becomes a yyyy-MM-dd text value, while the record itself carries
                // the row date.
                if (row.ExFumatoreDal != null)
                {
                    Dati_Testo datiFarmSp = new Dati_Testo();
                    datiFarmSp.CodiceLANLETRA = "LANLETRA099";
                    datiFarmSp.Data = row.Data;
                    datiFarmSp.Valore = row.ExFumatoreDal.Value.ToString("yyyy-MM-dd");
                    anagrafica.Dati.Add(datiFarmSp);
                }
                if (row.Alcool != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA100";
                    dati.Data = row.Data;
                    dati.Valore = row.Alcool.ToString();
                    anagrafica.Dati.Add(dati);
                }
                if (row.AlcoolAlDi != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA101";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.AlcoolAlDi.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                // For these yes/no fields, any non-zero stored value gives "S" and zero gives "N".
                if (row.AutocontrolloPres != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA118";
                    dati.Data = row.Data;

                    if (row.AutocontrolloPres != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }

                if (row.AutocontrolloGlic != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA086";
                    dati.Data = row.Data;

                    if (row.AutocontrolloGlic != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }
                if (row.EducazioneSan != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA087";
                    dati.Data = row.Data;

                    if (row.EducazioneSan != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }
                if (row.Macrosomie != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;
                    datiFarm.CodiceLANLETRA = "LANLETRA603";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.Macrosomie.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.ParATerm != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA604";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.ParATerm.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.ParPreTerm != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA605";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.ParPreTerm.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.Aborti != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA606";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.Aborti.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.Gravidanze != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA607";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.Gravidanze.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.ConOrm != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA608";
                    dati.Data = row.Data;

                    if (row.ConOrm != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }
                if (row.MenarEta != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA609";
                    datiFarm.Data = row.Data;
                    datiFarm.Valore = row.MenarEta.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.AttivitaMotoria != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA610";
                    dati.Data = row.Data;
                    dati.Valore = row.AttivitaMotoria.ToString();
                    anagrafica.Dati.Add(dati);
                }

                if (row.EducazioneStrutturata != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA1021";
                    dati.Data = row.Data;
                    dati.Valore = row.EducazioneStrutturata.ToString();
                    anagrafica.Dati.Add(dati);
                }
            }
        }

        /// <summary>
        /// Writes pregnancy history records, all dated with the row's dgDataMestr rather than an
        /// entry date, so every record of one pregnancy shares that date. LANLETRA611 is written
        /// for each row and carries that same date as its value.
        /// </summary>
        private void AnamnesiGravidanzaXML(List<AnamnesiGravidanza> anamnesiGravidanza, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < anamnesiGravidanza.Count; i++)
            {
                var row = anamnesiGravidanza[i];

                Dati_Testo dati;

                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA611";
                dati.Data = row.dgDataMestr;
                dati.Valore = row.dgDataMestr.ToString("yyyy-MM-dd");
                anagrafica.Dati.Add(dati);

                if (row.dtDataTermGrav != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA612";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dtDataTermGrav.Value.ToString("yyyy-MM-dd");
                    anagrafica.Dati.Add(dati);
                }

                if (row.dgGravidanzaProgr != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA613";
                    dati.Data = row.dgDataMestr;

                    if (row.dgGravidanzaProgr != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }
                if (row.dgInfoEdu != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA614";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dgInfoEdu.ToString();
                    anagrafica.Dati.Add(dati);
                }
                if (row.dgPesoPreGrav != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA615";
                    datiFarm.Data = row.dgDataMestr;
                    datiFarm.Valore = row.dgPesoPreGrav.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.dgBMIPreGrav != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA616";
                    datiFarm.Data = row.dgDataMestr;
                    datiFarm.Valore = row.dgBMIPreGrav.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                if (row.dgContrac != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA617";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dgContrac.ToString();
                    anagrafica.Dati.Add(dati);
                }
                if (row.dgFecondazione != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA618";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dgFecondazione.ToString();
                    anagrafica.Dati.Add(dati);
                }
                if (row.dgAcidoFolico != null)
                {
                    var datiFarm = new Dati_Numerici();
                    datiFarm.IdFarm = -1;
                    datiFarm.Max = -1;
                    datiFarm.Min = -1;
                    datiFarm.IdPasto = -1;
                    datiFarm.FrequenzaAssunzione = -1;
                    datiFarm.FrequenzaVolte = -1;
                    datiFarm.Continuativo = -1;

                    datiFarm.CodiceLANLETRA = "LANLETRA619";
                    datiFarm.Data = row.dgDataMestr;
                    datiFarm.Valore = row.dgAcidoFolico.ToString();
                    anagrafica.Dati.Add(datiFarm);
                }
                // The later fields of the row use codes with the AMDG prefix rather than LANLETRA,
                // and they follow the same rules: free values are copied as text, and yes/no
                // values become "S" for non-zero.
                if (row.dgGravidanza != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG163";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dgGravidanza.ToString();
                    anagrafica.Dati.Add(dati);
                }
                if (row.dgAcidoFolicoSomm != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG164";
                    dati.Data = row.dgDataMestr;

                    if (row.dgAcidoFolicoSomm != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }

                if (row.dgInositolo != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG165";
                    dati.Data = row.dgDataMestr;

                    if (row.dgInositolo != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }

                if (row.dgInduzioneParto != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG166";
                    dati.Data = row.dgDataMestr;

                    if (row.dgInduzioneParto != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }

                if (row.dgTipoParto != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG167";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dgTipoParto.ToString();
                    anagrafica.Dati.Add(dati);
                }

                if (row.dgAborto != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG168";
                    dati.Data = row.dgDataMestr;

                    if (row.dgAborto != 0)
                        dati.Valore = "S";
                    else
                        dati.Valore = "N";

                    anagrafica.Dati.Add(dati);
                }

                if (row.dgTipoAborto != null)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "AMDG169";
                    dati.Data = row.dgDataMestr;
                    dati.Valore = row.dgTipoAborto.ToString();
                    anagrafica.Dati.Add(dati);
                }
            }
        }

        /// <summary>
        /// Writes one numeric record per glucometric row. The code is "AMDGL" followed by IdG with
        /// at least three digits, so IdG 7 gives "AMDGL007" and IdG 1234 gives "AMDGL1234". A
        /// DaysPeriod of zero or less is exported as 14, and the record is dated with the end of
        /// the period.
        /// </summary>
        private void GlucometricheXML(List<Glucometriche> lstGlucometriche, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici datiFarm;
            foreach (var row in lstGlucometriche)
            {
                datiFarm = new Dati_Numerici();
                datiFarm.IdFarm = -1;
                datiFarm.Max = -1;
                datiFarm.Min = -1;
                datiFarm.IdPasto = -1;
                datiFarm.FrequenzaAssunzione = -1;
                datiFarm.FrequenzaVolte = -1;
                datiFarm.Continuativo = -1;

                datiFarm.CodiceLANLETRA = "AMDGL" + row.IdG.ToString("000");
                datiFarm.IdOrigine = row.IdOrigine;
                datiFarm.DaysPeriod = row.DaysPeriod > 0 ? row.DaysPeriod : (short)14;
                datiFarm.Data = row.EndPeriod;
                datiFarm.Valore = row.Valore.ToString();
                anagrafica.Dati.Add(datiFarm);
            }
        }
        /// <summary>
        /// Adds a LANLETRA090 record with value "S" for each prescription marked as diet, dated
        /// with the prescription.
        /// </summary>
        private bool PrescrizioniXML(List<Prescrizione> prescrizioni, Dati_Anagrafici anagrafica, DateTime? dataA)
        {
            Dati_Testo dati;
            bool dietaMicroInfusori = false;
            DateTime daDue = DateTime.Now.AddYears(-1);

            if (dataA != null)
                daDue = dataA.Value.AddYears(-1);

            for (int i = 0; i < prescrizioni.Count; i++)
            {
                var row = prescrizioni[i];

                if (row.Dieta)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA090";
                    dati.Data = row.Data;
                    dati.Valore = "S";
                    anagrafica.Dati.Add(dati);
                }
                if (row.Microinfusori != 0)
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA096";
                    dati.Data = row.Data;
                    dati.Valore = "S";
                }
            }

            return dietaMicroInfusori;
        }

        /// <summary>
        /// Writes one numeric record per non-diabetes drug. The code comes from the ATC prefix
        /// chain below, and the drug details go into these fields: the ATC code in LANLETRA200, the
        /// meal id in LANLETRA213, the posology in LANLETRA202, the drug code in LANLETRA201 and
        /// IdFM in LANLETRA261. Unlike FarmaciXML, the frequency and continuity fields are copied
        /// from the row.
        /// </summary>
        private void AltriFarmaciXML(List<Farmaci> farmaci, Dati_Anagrafici anagrafica, DateTime? dataA)
        {
            DateTime daDue = DateTime.Now.AddYears(-1);

            if (dataA != null)
                daDue = dataA.Value.AddYears(-1);

            Dati_Numerici datiFarm;
            for (int i = 0; i < farmaci.Count; i++)
            {
                var row = farmaci[i];
                datiFarm = new Dati_Numerici();
                datiFarm.Max = -1;
                datiFarm.Min = -1;
                datiFarm.IdPasto = -1;
                // The prefix checks are evaluated in order, and the first match sets the code.
                // Because C10BX03/09/10 are tested in the antihypertensive list before the C10
                // branch, those combinations export as LANLETRA121 rather than LANLETRA124. An ATC code
                // matching no branch keeps a null CodiceLANLETRA. A null CodiceATC throws.
                if (row.CodiceATC.StartsWith("H03AA") || row.CodiceATC.StartsWith("H03BA") || row.CodiceATC.StartsWith("H03BB") || row.CodiceATC.StartsWith("H03BC") || row.CodiceATC.StartsWith("H03BX") || row.CodiceATC.StartsWith("H03CA"))
                {
                    datiFarm.CodiceLANLETRA = "LANLETRA602";
                }
                else if (row.CodiceATC.StartsWith("C02A") || row.CodiceATC.StartsWith("C02L") || row.CodiceATC.StartsWith("C03") || row.CodiceATC.StartsWith("C02L") || row.CodiceATC.StartsWith("C07B") || row.CodiceATC.StartsWith("C07C") || row.CodiceATC.StartsWith("C08G") || row.CodiceATC.StartsWith("C09BA") || row.CodiceATC.StartsWith("C09DA") || row.CodiceATC.StartsWith("C04") || row.CodiceATC.StartsWith("C07") || row.CodiceATC.StartsWith("C08C") || row.CodiceATC.StartsWith("C08G") || row.CodiceATC.StartsWith("C09BB") || row.CodiceATC.StartsWith("C09DB") || row.CodiceATC.StartsWith("C10BX03") || row.CodiceATC.StartsWith("C10BX09") || row.CodiceATC.StartsWith("C09A") || row.CodiceATC.StartsWith("C09B") || row.CodiceATC.StartsWith("C09C") || row.CodiceATC.StartsWith("C09DA") || row.CodiceATC.StartsWith("C10BX10") || row.CodiceATC.StartsWith("C09XA"))
                {
                    datiFarm.CodiceLANLETRA = "LANLETRA121";
                }
                else if (row.CodiceATC.StartsWith("C10"))
                {
                    datiFarm.CodiceLANLETRA = "LANLETRA124";
                }
                else if (row.CodiceATC.StartsWith("N02BA01") || row.CodiceATC.StartsWith("B01AC") || row.CodiceATC.StartsWith("C10BX01") || row.CodiceATC.StartsWith("C10BX02") || row.CodiceATC.StartsWith("C10BX05") || row.CodiceATC.StartsWith("C10BX08"))
                {
                    datiFarm.CodiceLANLETRA = "LANLETRA131";
                }
                else if (row.CodiceATC.StartsWith("B01AA") || row.CodiceATC.StartsWith("B01AB") || row.CodiceATC.StartsWith("B01AD") || row.CodiceATC.StartsWith("B01AE") || row.CodiceATC.StartsWith("B01AF") || row.CodiceATC.StartsWith("B01AX"))
                {
                    datiFarm.CodiceLANLETRA = "LANLETRA1020";
                }



                datiFarm.Data = row.Data;
                datiFarm.LANLETRA200 = row.CodiceATC;
                datiFarm.LANLETRA213 = row.IdPasto.ToString();
                datiFarm.Valore = row.Valore.ToString();
                datiFarm.LANLETRA202 = row.PosologiaFarmaco;
                datiFarm.LANLETRA201 = row.CodFarmaco;
                datiFarm.LANLETRA261 = row.IdFM.ToString();
                datiFarm.IdFarm = row.IdFarmaco;
                datiFarm.FrequenzaAssunzione = row.FrequenzaAssunzione;
                datiFarm.FrequenzaVolte = row.FrequenzaVolte;
                datiFarm.Continuativo = row.Continuativo;

                anagrafica.Dati.Add(datiFarm);
            }
        }

        /// <summary>
        /// Writes each diabetes drug as a LANLETRA203 record and reports whether the therapy is
        /// recent. FrequenzaVolte and Continuativo are set to -1 here, whereas AltriFarmaciXML
        /// copies them. With endDate as dataA, a drug dated eleven months before it makes the
        /// result true and one dated thirteen months before does not.
        /// </summary>
        private bool FarmaciXML(List<Farmaci> farmaci, Dati_Anagrafici anagrafica, DateTime? dataA)
        {
            Dati_Numerici datiFarm;
            bool pazconTerapiaValida = false;

            DateTime daDue = DateTime.Now.AddYears(-1);

            if (dataA != null)
                daDue = dataA.Value.AddYears(-1);
            for (int i = 0; i < farmaci.Count; i++)
            {
                var row = farmaci[i];

                datiFarm = new Dati_Numerici();
                datiFarm.Max = -1;
                datiFarm.Min = -1;
                datiFarm.IdPasto = -1;
                datiFarm.FrequenzaVolte = -1;
                datiFarm.Continuativo = -1;
                datiFarm.CodiceLANLETRA = "LANLETRA203";
                datiFarm.Data = row.Data;
                datiFarm.LANLETRA200 = row.CodiceATC;
                datiFarm.LANLETRA213 = row.IdPasto.ToString();
                datiFarm.Valore = row.Valore.ToString();
                datiFarm.LANLETRA202 = row.PosologiaFarmaco;
                datiFarm.LANLETRA201 = row.CodFarmaco;
                datiFarm.LANLETRA261 = row.IdFM.ToString();
                datiFarm.IdFarm = row.IdFarmaco;
                datiFarm.FrequenzaAssunzione = row.FrequenzaAssunzione;

                anagrafica.Dati.Add(datiFarm);
                // The comparison has no upper bound, so drugs dated after endDate also count.
                // AddYears applied to 29 February gives 28 February of the previous year.
                if (row.Data >= daDue)
                {
                    pazconTerapiaValida = true;
                }
            }

            return pazconTerapiaValida;
        }

        /// <summary>
        /// Writes every exam with a non-empty code, except LANLETRA126, as a numeric record
        /// carrying its lab range, with -1 standing for a missing bound. The two flags are checked
        /// on each row before the write, and once set they stay set for the rest of the list.
        /// </summary>
        private bool[] EsamiXML(List<Esami> esami, Dati_Anagrafici anagrafica, DateTime? dataA)
        {
            Dati_Numerici dati;
            bool flag1 = false;
            bool flag2 = false;
            DateTime daDue = DateTime.Now.AddYears(-1);

            if (dataA != null)
                daDue = dataA.Value.AddYears(-1);

            for (int i = 0; i < esami.Count; i++)
            {
                var row = esami[i];

                if (flag1 == false)
                {
                    if (row.Data >= daDue)
                    {
                        if (row.CodiceLANLETRA == "LANLETRA002" || row.CodiceLANLETRA == "LANLETRA004" || row.CodiceLANLETRA == "LANLETRA005")
                            flag1 = true;
                    }
                }

                if (flag2 == false)
                {
                    if (row.Data >= daDue)
                    {
                        if (row.CodiceLANLETRA == "LANLETRA911" || row.CodiceLANLETRA == "LANLETRA111" || row.CodiceLANLETRA == "LANLETRA023" || row.CodiceLANLETRA == "LANLETRA026" || row.CodiceLANLETRA == "LANLETRA913" || row.CodiceLANLETRA == "LANLETRA911C" || row.CodiceLANLETRA == "LANLETRA024" || row.CodiceLANLETRA == "LANLETRA910")
                            flag2 = true;
                    }
                }

                // LANLETRA126 is left out here because WinsorXML writes it from the dedicated index
                // query.
                if (row.CodiceLANLETRA != "" && row.CodiceLANLETRA != "LANLETRA126")
                {                    
                    dati = new Dati_Numerici();

                    dati.IdFarm = -1;
                    dati.IdPasto = -1;
                    dati.FrequenzaAssunzione = -1;
                    dati.FrequenzaVolte = -1;
                    dati.Continuativo = -1;
                    dati.CodiceLANLETRA = row.CodiceLANLETRA;
                    dati.Data = row.Data;
                    // Range bounds are converted to double, so the exported Min and Max follow
                    // double formatting rather than the database type.
                    dati.Max = row.RangeMax == null ? -1 : (double)row.RangeMax;
                    dati.Min = row.RangeMin == null ? -1 : (double)row.RangeMin;
                    dati.Valore = row.Valore.ToString();

                    anagrafica.Dati.Add(dati);
                }
            }

            return new[] {flag1, flag2};
        }

        /// <summary>
        /// Writes one LANLETRA126 record per index row: "N" when both values fall within their
        /// ranges, "P" otherwise. Each range includes its minimum and excludes its maximum, so a
        /// value equal to RangeMax gives "P". The row's own four bounds are used when all of them
        /// are present; otherwise the lab settings are used, -1327 for Valore and -1326 for
        /// Valore2.
        /// </summary>
        private void WinsorXML(List<Winsor> esami, List<ValoriNumRangeLab> range, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            for (int i = 0; i < esami.Count; i++)
            {
                var row = esami[i];

                dati = new Dati_Testo();

                dati.CodiceLANLETRA = "LANLETRA126";
                dati.Data = row.Data;

                if (row.RangeMin != null && row.RangeMax != null &&
                    row.RangeMin2 != null && row.RangeMax2 != null)
                {
                    if ((row.Valore >= row.RangeMin) &&
                        (row.Valore < row.RangeMax) &&
                        (row.Valore2 >= row.RangeMin2) &&
                        (row.Valore2 < row.RangeMax2))
                    {
                        dati.Valore = "N";
                    }
                    else
                    {
                        dati.Valore = "P";
                    }
                }
                else
                {
                    var rangeValore = range.FirstOrDefault(x => x.IdValore == -1327);
                    var rangeValore2 = range.FirstOrDefault(x => x.IdValore == -1326);

                    // When either setting is absent, the record is still added, but with no value
                    // set.
                    if (rangeValore != null && rangeValore2 != null)
                    {
                        if ((row.Valore >= rangeValore.RangeMin) &&
                            (row.Valore < rangeValore.RangeMax) &&
                            (row.Valore2 >= rangeValore2.RangeMin) &&
                            (row.Valore2 < rangeValore2.RangeMax))
                        {
                            dati.Valore = "N";
                        }
                        else
                        {
                            dati.Valore = "P";
                        }
                    }
                }

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one text record per classification row and returns three flags. The one-year
        /// window starts a year before dataA, or a year before now when dataA is null. Codes listed
        /// in _classificazioniNonPerm that are dated outside dataDa..dataA keep their code and date
        /// but get no value; for example, a LANLETRA129 row dated before startDate is exported
        /// without "S".
        /// </summary>
        private bool[] CodificheXML(List<Codifiche> codifiche, Dati_Anagrafici anagrafica, DateTime? dataDa, DateTime? dataA)
        {
            Dati_Testo dati;
            bool flag1 = false;
            bool flag2 = false;
            bool flag3 = false;
            DateTime daUno;
            DateTime daDue;

            daDue = DateTime.Now;
            daUno = daDue.AddYears(-1);

            if (dataA != null)
            {
                daDue = dataA.Value;
                daUno = daDue.AddYears(-1);
            }
            for (int i = 0; i < codifiche.Count; i++)
            {
                var row = codifiche[i];

                dati = new Dati_Testo();
                dati.CodiceLANLETRA = row.CodiceLANLETRA;
                dati.IdCodice = row.IdCodice;
                dati.Data = row.Data;
                string codiceNonPermanente = _classificazioniNonPerm.FirstOrDefault(x => x == row.CodiceLANLETRA);
                bool daValorizzare = true;

                if (codiceNonPermanente != null && (dataDa != null || dataA != null))
                {
                    // When only one of the two dates is given, a non-permanent code never gets a
                    // value.
                    if (dataDa == null || dataA == null || !(row.Data >= dataDa && row.Data <= dataA))
                        daValorizzare = false;
                }

                if (daValorizzare)
                {
                    switch (row.CodiceLANLETRA)
                    {
                        // Cases that test Valore leave the value unset when it is null. They map 0
                        // to "N" and any other number to "P", except for the inverted yes/no codes
                        // noted below.
                        case "LANLETRA125":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA034":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA035":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA040":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA041":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA117":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA118":
                            if (row.Valore == null)
                                break;

                            // The mapping is inverted: a stored 0 gives "S" here, whereas the same
                            // code in StiliDiVitaXML gives "N" for 0. The same inversion applies
                            // to LANLETRA086 and LANLETRA087 below.
                            if (row.Valore == 0)
                                dati.Valore = "S";
                            else
                                dati.Valore = "N";

                            break;
                        case "LANLETRA119":
                            dati.Valore = "S";
                            break;
                        case "LANLETRA042":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA043":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        // LANLETRA047 sets the second flag whatever its date.
                        case "LANLETRA047":
                            dati.Valore = "S";
                            flag2 = true;
                            break;
                        case "LANLETRA050":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA051":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA052":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        // These screening codes always write "S", and they set the first flag only
                        // when dated within the one-year window, which has no upper bound.
                        case "LANLETRA053":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA054":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA055":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA056":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA057":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        // Sets the stroke indicator whatever the date, as do LANLETRA307 and LANLETRA303.
                        case "LANLETRA071":
                            dati.Valore = "S";
                            flag3 = true;
                            break;
                        case "LANLETRA126":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA079":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA080":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "N";
                            else
                                dati.Valore = "P";

                            break;
                        case "LANLETRA121":
                            if (row.Valore == null)
                                break;

                            // The format "#.#######" keeps up to seven decimals and drops the
                            // leading zero: 0.5 is written ".5", 12 as "12", and 0 as an empty
                            // string. The decimal separator follows the current culture.
                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "LANLETRA124":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "LANLETRA086":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "S";
                            else
                                dati.Valore = "N";

                            break;
                        case "LANLETRA087":
                            if (row.Valore == null)
                                break;

                            if (row.Valore == 0)
                                dati.Valore = "S";
                            else
                                dati.Valore = "N";

                            break;
                        case "AMDN08":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        // These two codes export the row date itself as the value.
                        case "LANLETRA088":
                            dati.Valore = row.Data.ToString("yyyy-MM-dd");
                            break;
                        case "LANLETRA089":
                            dati.Valore = row.Data.ToString("yyyy-MM-dd");
                            break;
                        case "LANLETRA129":
                            dati.Valore = "S";
                            break;
                        case "LANLETRA130":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        // These three codes export the row's description text as the value.
                        case "LANLETRA254":
                            dati.Valore = row.Descrizione;
                            break;
                        case "LANLETRA255":
                            dati.Valore = row.Descrizione;
                            break;
                        case "LANLETRA256":
                            dati.Valore = row.Descrizione;
                            break;
                        case "LANLETRA204":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA210":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA300":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA205":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA206":
                            dati.Valore = "S";
                            if (dati.Data >= daUno)
                            {
                                flag1 = true;
                            }
                            break;
                        case "LANLETRA307":
                            dati.Valore = "S";
                            flag3 = true;
                            break;
                        case "LANLETRA303":
                            dati.Valore = "S";
                            flag3 = true;
                            break;
                        case "AMDG046":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG048":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG052":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG071":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG072":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG073":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG074":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG075":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG078":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG079":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG082":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG084":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG109":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG110":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG111":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG112":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG113":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG116":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG117":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG120":
                            if (row.Valore == null)
                                break;

                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        case "AMDG122":
                            if (row.Valore == null)
                                break;
                            dati.Valore = row.Valore.Value.ToString("#.#######");
                            break;
                        // Any code not listed above is written with "S".
                        default:
                            dati.Valore = "S";
                            break;
                    }
                }

                // These do not depend on the value. A non-zero RicoveroOspedaliero marks the
                // record with LANLETRA243 "S", and a set DataInizio is written as the onset date,
                // even for non-permanent codes that were left without a value.
                if (row.RicoveroOspedaliero != 0)
                {
                    dati.LANLETRA243 = "S";
                }

                if (row.DataInizio != DateTime.MinValue)
                {
                    dati.DataInsorgenza = row.DataInizio.ToString("yyyy-MM-dd");
                }

                anagrafica.Dati.Add(dati);
            }
            return new[] { flag1, flag2, flag3 };
        }

        /// <summary>
        /// Writes each service row as "N" when its value is null or 0 and as "P" otherwise. It
        /// returns whether one of the renal screening codes is dated within one year before dataA.
        /// </summary>
        private bool CodificheXMLPrestazioni(List<Codifiche> codifiche, Dati_Anagrafici anagrafica, DateTime? dataA)
        {
            Dati_Testo dati;
            bool esisteUltimoScreeningRenale = false;

            DateTime daUno = DateTime.Now.AddYears(-1);

            if (dataA != null)
                daUno = dataA.Value.AddYears(-1);

            for (int i = 0; i < codifiche.Count; i++)
            {
                var row = codifiche[i];

                dati = new Dati_Testo();
                dati.CodiceLANLETRA = row.CodiceLANLETRA;
                dati.Data = row.Data;
                if (row.Valore == null || row.Valore == 0)
                {
                    dati.Valore = "N";
                }
                else
                {
                    dati.Valore = "P";
                }

                anagrafica.Dati.Add(dati);
                // Once the flag is true the check is skipped, but every row is still written.
                if (esisteUltimoScreeningRenale == false)
                {
                    if (dati.Data >= daUno)
                    {
                        if (row.CodiceLANLETRA == "LANLETRA050" || row.CodiceLANLETRA == "LANLETRA051" || row.CodiceLANLETRA == "LANLETRA052" || row.CodiceLANLETRA == "LANLETRA135" || row.CodiceLANLETRA == "LANLETRA212")
                            esisteUltimoScreeningRenale = true;
                    }
                }
            }

            return esisteUltimoScreeningRenale;
        }

        /// <summary>
        /// Writes foot-risk records and an examination mark. The risk used is the higher of the two
        /// sides, or the single side present. Risk 0 gives LANLETRA058, risk 3 gives LANLETRA059,
        /// and other levels give no risk record. Each row also adds LANLETRA211 with "S".
        /// </summary>
        private void PiedeXML(List<PiedeDato> piededati, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            int i;

            // This is declared outside the loop, so a row with neither side set reuses the risk
            // found on the previous row.
            int m_ValutazRischio = -1;

            for (i = 0; i < piededati.Count; i++)
            {
                dati= new Dati_Testo();

                var row = piededati[i];

                if (row.PIEDE_SX == null && row.PIEDE_DX != null)
                {
                    m_ValutazRischio = row.PIEDE_DX.Value;
                }
                else if (row.PIEDE_DX == null && row.PIEDE_SX != null)
                {
                    m_ValutazRischio = row.PIEDE_SX.Value;
                }
                else if (row.PIEDE_DX != null && row.PIEDE_SX != null)
                {
                    if (row.PIEDE_DX < row.PIEDE_SX)
                    {
                        m_ValutazRischio = row.PIEDE_SX.Value;
                    }
                    else
                    {
                        m_ValutazRischio = row.PIEDE_DX.Value;
                    }
                }

                if (m_ValutazRischio == 0)
                {
                    dati.CodiceLANLETRA = "LANLETRA058";
                }
                else if (m_ValutazRischio == 3)
                {
                    dati.CodiceLANLETRA = "LANLETRA059";
                }

                if (m_ValutazRischio != -1 && !string.IsNullOrEmpty(dati.CodiceLANLETRA))
                {
                    dati.Valore = "S";
                    dati.Data = row.Data;
                    anagrafica.Dati.Add(dati);
                }

                dati = new Dati_Testo();
                dati.Valore = "S";
                dati.CodiceLANLETRA = "LANLETRA211";
                dati.Data = row.Data;
                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Derives one LANLETRA125 sensitivity record per foot row from the monofilament test and
        /// the VPT readings. All intermediate values are declared outside the loop, so a row
        /// without a reading keeps the result from earlier rows, and a first row without any
        /// readings gives an empty value.
        /// </summary>
        private void SensibilitaPerifericaXML(List<PiedeDato> piededati, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            int i;
            int rischioLesione = -1;
            string esitoVpt = "";
            string esitoMonofilamento = "";
            string esitoSensibilita = "";
            string monofilamentoSx = "";
            string monofilamentoDx = "";
            double vptDx = 0.0;
            double vptSx = 0.0;
            double vptMaggiore = 0.0;
            double vptMinore = 0.0;


            for (i = 0; i < piededati.Count; i++)
            {
                dati = new Dati_Testo(); 

                var row = piededati[i];

                // The right-side monofilament is read only when the left one is present. A value
                // of 2 gives "P", and anything else, including a null on the right, gives "N".
                if (row.MONIFILAMENTO_SX != null)
                {
                    if (row.MONIFILAMENTO_SX == 2)
                        monofilamentoSx = "P";
                    else
                        monofilamentoSx = "N";

                    if (row.MONIFILAMENTO_DX == 2)
                        monofilamentoDx = "P";
                    else
                        monofilamentoDx = "N";
                }

                // Both sides are assigned together, so either both are empty or both are set. The
                // combined result is "P" if either side is "P", "N" if both are "N", and stays
                // empty before any reading.
                if (monofilamentoSx == "P" || monofilamentoDx == "P")
                    esitoMonofilamento = "P";
                else if (monofilamentoSx == "" || monofilamentoDx == "")
                    esitoMonofilamento = "";
                else if (monofilamentoSx == "N" || monofilamentoDx == "N")
                    esitoMonofilamento = "N";

                // Each side's VPT is the mean of the hallux and malleolus readings and needs both
                // of them; for example, 24 and 28 give 26.
                if (row.VPTALLUCE_DX != null)
                { 
                    if (row.VPTMALLEOLO_DX != null)
                    {
                        vptDx = (row.VPTALLUCE_DX.Value) + (row.VPTMALLEOLO_DX.Value);
                        vptDx /= 2.0;
                    }
                }

                if (row.VPTALLUCE_SX != null)
                {
                    if(row.VPTMALLEOLO_SX != null)
                    {
                        vptSx = (row.VPTALLUCE_SX.Value) + (row.VPTMALLEOLO_SX.Value);
                        vptSx /= 2.0;
                    }
                }

                // The lesion risk is taken only when both sides are present, as the higher of the
                // two.
                if (row.PIEDE_SX != null)
                {
                    if (row.PIEDE_DX != null)
                    {
                        if (row.PIEDE_SX.Value > row.PIEDE_DX.Value)
                            rischioLesione = row.PIEDE_SX.Value;
                        else
                            rischioLesione = row.PIEDE_DX.Value;
                    }
                }

                // At risk level 4, each side present is judged on its own, with 25 or more giving
                // "P". The left side is checked last, so it decides: right 26 and left 18 end as
                // "N".
                if (rischioLesione == 4 && (vptDx != 0 || vptSx != 0))
                {
                    if (vptDx != 0)
                    {
                        if (vptDx >= 25)
                            esitoVpt = "P";
                        else if (vptDx >= 20 && vptDx < 25)
                            esitoVpt = "N";
                        else if (vptDx < 20)
                            esitoVpt = "N";
                    }
                    if (vptSx != 0)
                    {
                        if (vptSx >= 25)
                            esitoVpt = "P";
                        else if (vptSx >= 20 && vptSx < 25)
                            esitoVpt = "N";
                        else if (vptSx < 20)
                            esitoVpt = "N";
                    }
                }
                else
                {
                    // Otherwise both sides are judged together. Two readings start as "N", and "P"
                    // needs the higher at 25 or more and the lower at 20 or more. Right 26 with
                    // left 22 gives "P"; right 26 with left 18 stays "N"; right 26 with no left
                    // reading keeps the earlier result.
                    if (vptDx != 0 && vptSx != 0)
                        esitoVpt = "N";

                    if (vptDx >= vptSx)
                    {
                        vptMaggiore = vptDx;
                        vptMinore = vptSx;
                    }
                    else
                    {
                        vptMaggiore = vptSx;
                        vptMinore = vptDx;
                    }

                    if (vptMaggiore >= 25 && vptMinore >= 20)
                        esitoVpt = "P";

                    if (vptDx >= 20 && vptDx < 25 && vptSx >= 20 && vptSx < 25)
                        esitoVpt = "N";
                }

                // The combined result is positive when either test is positive, and negative when
                // neither is positive and at least one gave "N".
                if (esitoVpt == "P" || esitoMonofilamento == "P")
                    esitoSensibilita = "P";
                else if (esitoVpt == "N" || esitoMonofilamento == "N")
                    esitoSensibilita = "N";
                else if ((esitoVpt == "" && esitoMonofilamento == ""))
                    esitoSensibilita = "";

                // One record is written per row even when the combined result is empty.
                dati.CodiceLANLETRA = "LANLETRA125";
                dati.Valore = esitoSensibilita;
                dati.Data = row.Data;
                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one text record per matching ATC family, with the ATC code as the value and the
        /// row's Codice attached. A code that matches no family writes nothing, and one that
        /// matches several writes several records.
        /// </summary>
        private void CodificheFarmaciXML(List<CodificheFarmaci> codificheFarmaci, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            for (int i = 0; i < codificheFarmaci.Count; i++)
            {
                var row = codificheFarmaci[i];

                // Unlike AltriFarmaciXML, the blocks are independent ifs, so a C10BX03 code
                // produces both an LANLETRA121 and an LANLETRA124 record.
                if (row.CodiceATC.StartsWith("C02A") || row.CodiceATC.StartsWith("C02L") || row.CodiceATC.StartsWith("C03") || row.CodiceATC.StartsWith("C02L") || row.CodiceATC.StartsWith("C07B") || row.CodiceATC.StartsWith("C07C") || row.CodiceATC.StartsWith("C08G") || row.CodiceATC.StartsWith("C09BA") || row.CodiceATC.StartsWith("C09DA") || row.CodiceATC.StartsWith("C04") || row.CodiceATC.StartsWith("C07") || row.CodiceATC.StartsWith("C08C") || row.CodiceATC.StartsWith("C08G") || row.CodiceATC.StartsWith("C09BB") || row.CodiceATC.StartsWith("C09DB") || row.CodiceATC.StartsWith("C10BX03") || row.CodiceATC.StartsWith("C10BX09") || row.CodiceATC.StartsWith("C09A") || row.CodiceATC.StartsWith("C09B") || row.CodiceATC.StartsWith("C09C") || row.CodiceATC.StartsWith("C09DA") || row.CodiceATC.StartsWith("C10BX10") || row.CodiceATC.StartsWith("C09XA"))
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA121";
                    dati.Data = row.Data;
                    dati.Valore = row.CodiceATC;
                    dati.Codice = row.Codice;
                    anagrafica.Dati.Add(dati);
                }


                if (row.CodiceATC.StartsWith("C10"))
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA124";
                    dati.Data = row.Data;
                    dati.Valore = row.CodiceATC;
                    dati.Codice = row.Codice;
                    anagrafica.Dati.Add(dati);
                }


                if (row.CodiceATC.StartsWith("N02BA01") || row.CodiceATC.StartsWith("B01AC") || row.CodiceATC.StartsWith("C10BX01") || row.CodiceATC.StartsWith("C10BX02") || row.CodiceATC.StartsWith("C10BX05") || row.CodiceATC.StartsWith("C10BX08"))
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA131";
                    dati.Data = row.Data;
                    dati.Valore = row.CodiceATC;
                    dati.Codice = row.Codice;
                    anagrafica.Dati.Add(dati);
                }

                if (row.CodiceATC.StartsWith("B01AA") || row.CodiceATC.StartsWith("B01AB") || row.CodiceATC.StartsWith("B01AD") || row.CodiceATC.StartsWith("B01AE") || row.CodiceATC.StartsWith("B01AF") || row.CodiceATC.StartsWith("B01AX"))
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA1020";
                    dati.Data = row.Data;
                    dati.Valore = row.CodiceATC;
                    dati.Codice = row.Codice;
                    anagrafica.Dati.Add(dati);
                }

                if (row.CodiceATC.StartsWith("H03AA") || row.CodiceATC.StartsWith("H03BA") || row.CodiceATC.StartsWith("H03BB") || row.CodiceATC.StartsWith("H03BC") || row.CodiceATC.StartsWith("H03BX") || row.CodiceATC.StartsWith("H03CA"))
                {
                    dati = new Dati_Testo();
                    dati.CodiceLANLETRA = "LANLETRA602";
                    dati.Data = row.Data;
                    dati.Valore = row.CodiceATC;
                    dati.Codice = row.Codice;
                    anagrafica.Dati.Add(dati);
                }
            }
        }

        /// <summary>
        /// Writes one record for each supply row in the two listed families, then summary records
        /// after the loop. Rows with CodiceATC "7AB1B01" add no record of their own, but they feed
        /// the strip ratio and the LANLETRA140 mark. The summary records carry no date.
        /// </summary>
        private void PresidiXML(List<PrescrizionePresidio> presidi, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            bool autoListino = false;
            bool autoSpec = false;
            bool autoNonSpec = false;
            DateTime dat = DateTime.MinValue;
            DateTime dat2 = DateTime.MinValue;
            int totaleStrisce = 0;
            int totaleUnitaPeriodo = 0;
            for (int i = 0; i < presidi.Count; i++)
            {
                var row = presidi[i];

                switch (row.CodiceATC)
                {
                    case "7AA1E":
                    case "7AA1A":
                    case "7AC2C":
                        dati = new Dati_Testo();
                        dati.CodiceLANLETRA = "LANLETRA152";
                        dati.Data = row.Data;
                        dati.Valore = row.Codice;
                        anagrafica.Dati.Add(dati);
                        autoListino = true;

                        if (dat == DateTime.MinValue)
                            dat = row.Data;
                        break;
                    case "7AC2N":
                        dati = new Dati_Testo();
                        dati.CodiceLANLETRA = "LANLETRA096";
                        dati.Data = row.Data;
                        dati.Valore = row.Codice;
                        anagrafica.Dati.Add(dati);
                        autoSpec = true;

                        if (dat2 == DateTime.MinValue)
                            dat2 = row.Data;
                        break;
                    case "7AB1B01":
                        autoNonSpec = true;

                        if (row.Unita != null && row.IdPeriodo != null)
                        {
                            // The cumulative strip count is divided by the cumulative units times
                            // period. Confezione.Value throws if it is null, because only Unita and
                            // IdPeriodo are checked.
                            totaleStrisce = totaleStrisce + row.Confezione.Value * row.Quantita;
                            totaleUnitaPeriodo = totaleUnitaPeriodo + row.Unita.Value * row.IdPeriodo.Value;
                        }
                        break;
                }
            }

            // The output is written only when both totals are non-zero, which keeps zero cases
            // out. The ratio keeps its fraction, so 90/100 exports as 0.9.
            if (totaleStrisce != 0 && totaleUnitaPeriodo != 0)
            {
                // For example, Confezione 50, Quantita 2, Unita 4 and IdPeriodo 30 give 100 strips
                // over 120 units, written as "0.83".
                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA215";
                dati.Valore = ((double)totaleStrisce / totaleUnitaPeriodo).ToString("0.##");
                anagrafica.Dati.Add(dati);
            }

            // Each summary mark is written once per patient, however many rows raised it.
            if (autoListino == true)
            {
                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA086";
                dati.Valore = "S";
                anagrafica.Dati.Add(dati);
            }

            if (autoSpec == true)
            {
                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA306";
                dati.Valore = "S";
                anagrafica.Dati.Add(dati);
            }

            if (autoNonSpec == true)
            {
                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA140";
                dati.Valore = "S";
                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one numeric record per capillary reading, putting the reading id in LANLETRA217
        /// and the clock time in LANLETRA218.
        /// </summary>
        private void GlicemieXML(List<AutocontrolloDato> glicemie, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici datiGlicemia;
            // Meal times are converted to the Western Europe zone. Any conversion failure leaves
            // LANLETRA218 empty instead of failing the patient.
            var timeaZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");

            for (int i = 0; i < glicemie.Count; i++)
            {
                var row = glicemie[i];
                datiGlicemia = new Dati_Numerici();
                datiGlicemia.IdFarm = -1;
                datiGlicemia.Max = -1;
                datiGlicemia.Min = -1;
                datiGlicemia.IdPasto = -1;
                datiGlicemia.FrequenzaAssunzione = -1;
                datiGlicemia.FrequenzaVolte = -1;
                datiGlicemia.Continuativo = -1;
                datiGlicemia.CodiceLANLETRA = "LANLETRA216";
                datiGlicemia.Data = row.Data;
                datiGlicemia.Valore = row.Valore.ToString();
                datiGlicemia.LANLETRA217 = row.IdDato.ToString();
                try
                {
                    // ConvertTime treats a DateTime of unspecified kind as local time, so for such
                    // values the hour written depends on the server's time zone.
                    datiGlicemia.LANLETRA218 = TimeZoneInfo.ConvertTime(row.Data, timeaZoneInfo).ToString("HH:mm");
                }
                catch { }

                anagrafica.Dati.Add(datiGlicemia);
            }
        }

        /// <summary>
        /// Writes one numeric record per questionnaire row, with NumQuestionari as the value, and
        /// maps IdEP 1, 2, 3, 4, 5, 8 and 9 to their codes.
        /// </summary>
        private void QuestionariXML(List<QuestionariRisultato> questionari, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici dati;
            Dati_Testo datistatus;

            bool esisteUnQuestionario = false;
            for (int i = 0; i < questionari.Count; i++)
            {
                //Condizione di esistenza di un questionario
                esisteUnQuestionario = true;

                var row = questionari[i];
                dati = new Dati_Numerici();

                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;
                // An IdEP not listed leaves CodiceLANLETRA null, but the record is still added.
                switch (row.IdEP)
                {
                    case 1:
                        dati.CodiceLANLETRA = "LANLETRA219";
                        esisteUnQuestionario = true;
                        break;
                    case 2:
                        dati.CodiceLANLETRA = "LANLETRA223";
                        esisteUnQuestionario = true;
                        break;
                    case 3:
                        dati.CodiceLANLETRA = "LANLETRA220";
                        esisteUnQuestionario = true;
                        break;
                    case 4:
                        dati.CodiceLANLETRA = "LANLETRA224";
                        esisteUnQuestionario = true;
                        break;
                    case 5:
                        dati.CodiceLANLETRA = "LANLETRA221";
                        esisteUnQuestionario = true;
                        break;
                    case 8:
                        dati.CodiceLANLETRA = "LANLETRA225";
                        esisteUnQuestionario = true;
                        break;
                    case 9:
                        dati.CodiceLANLETRA = "LANLETRA222";
                        esisteUnQuestionario = true;
                        break;
                }
                dati.Valore = row.NumQuestionari.ToString();

                anagrafica.Dati.Add(dati);
            }

            // LANLETRA141 is always written, as "S" when at least one questionnaire row exists and "N"
            // otherwise.
            if (esisteUnQuestionario == true)
            {
                datistatus = new Dati_Testo();
                datistatus.CodiceLANLETRA = "LANLETRA141";
                datistatus.Valore = "S";
                anagrafica.Dati.Add(datistatus);
            }
            else
            {
                datistatus = new Dati_Testo();
                datistatus.CodiceLANLETRA = "LANLETRA141";
                datistatus.Valore = "N";
                anagrafica.Dati.Add(datistatus);
            }
        }

        /// <summary>
        /// Writes one numeric record per reminder, with RangeMax as the value. Only the five listed
        /// IdValore ids get a code; any other id is still added, with a null code.
        /// </summary>
        private void RemindersXML(List<Reminder> reminders, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici dati;

            for (int i = 0; i < reminders.Count; i++)
            {
                var row = reminders[i];
                dati = new Dati_Numerici();

                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;
                switch (row.IdValore)
                {
                    case -1651:
                        dati.CodiceLANLETRA = "LANLETRA148";
                        break;
                    case -685:
                        dati.CodiceLANLETRA = "LANLETRA149";
                        break;
                    case -686:
                        dati.CodiceLANLETRA = "LANLETRA150";
                        break;
                    case -185:
                        dati.CodiceLANLETRA = "LANLETRA151";
                        break;
                    case -231:
                        dati.CodiceLANLETRA = "LANLETRA147";
                        break;
                }

                dati.Data = row.Data;
                dati.Valore = row.RangeMax.ToString();

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one LANLETRA142 yes record per severe episode, dated with the episode date.
        /// </summary>
        private void IpoGraviXML(List<IpoglicemiaGrave> ipogravi, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            for (int i = 0; i < ipogravi.Count; i++)
            {
                var row = ipogravi[i];
                dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA142";
                dati.Data = row.Data_Episodio;
                dati.Valore = "S";
                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes up to three yes records per hypoglycaemia row: LANLETRA143 when Quest_4 is 2 and
        /// Quest_4_op is 2 or 3, LANLETRA226 when IpoSintDim is 2, and LANLETRA227 when IpoAsintDim
        /// is 2.
        /// </summary>
        private void IpoQuestionariXML(List<Ipoglicemia> ipoglicemie, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            for (int i = 0; i < ipoglicemie.Count; i++)
            {
                var row = ipoglicemie[i];

                if (row.Quest_4 != null)
                {
                    if (row.Quest_4 == 2)
                    {
                        if (row.Quest_4_op != null)
                        {
                            if (row.Quest_4_op == 2 || row.Quest_4_op == 3)
                            {
                                dati = new Dati_Testo();
                                dati.CodiceLANLETRA = "LANLETRA143";
                                dati.Data = row.Data;
                                dati.Valore = "S";
                                anagrafica.Dati.Add(dati);
                            }
                        }
                    }
                }

                if (row.IpoSintDim != null)
                {
                    if (row.IpoSintDim == 2)
                    {
                        dati = new Dati_Testo();
                        dati.CodiceLANLETRA = "LANLETRA226";
                        dati.Data = row.Data;
                        dati.Valore = "S";
                        anagrafica.Dati.Add(dati);
                    }
                }

                if (row.IpoAsintDim != null)
                {
                    if (row.IpoAsintDim == 2)
                    {
                        dati = new Dati_Testo();
                        dati.CodiceLANLETRA = "LANLETRA227";
                        dati.Data = row.Data;
                        dati.Valore = "S";
                        anagrafica.Dati.Add(dati);
                    }
                }
            }
        }

        /// <summary>
        /// Adds LANLETRA228 for any non-zero GesIntegrata. When DataInputGesIntegrata is absent,
        /// the record's Data is left unset.
        /// </summary>
        private void GestioneIntegrataXML(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.GesIntegrata != null && anag.GesIntegrata != 0)
            {
                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA228";
                dati.Valore = "S";

                if (anag.DataInputGesIntegrata != null)
                    dati.Data = anag.DataInputGesIntegrata.Value;

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Adds a dateless LANLETRA229 yes record; DataExtraction calls it only when IsTelemedicina
        /// is true for the range.
        /// </summary>
        private void TelemedicinaXML(Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati = new Dati_Testo();
            dati.CodiceLANLETRA = "LANLETRA229";
            dati.Valore = "S";
            anagrafica.Dati.Add(dati);
        }

        /// <summary>
        /// Adds a dateless LANLETRA230 yes record; DataExtraction calls it only when
        /// IsAssistenzaDomiciliare is true for the range.
        /// </summary>
        private void AssistenzaDomiciliareXML(Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati = new Dati_Testo();
            dati.CodiceLANLETRA = "LANLETRA230";
            dati.Valore = "S";
            anagrafica.Dati.Add(dati);
        }

        /// <summary>
        /// Returns the MD5 of the input's ASCII bytes as 32 upper-case hex characters.
        /// Encoding.ASCII turns each non-ASCII character into "?" before hashing.
        /// </summary>
        private string CreateMD5(string input)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
                byte[] hash = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("X2"));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// IdEQ 5, 6 and 7 map to LANLETRA231, LANLETRA233 and LANLETRA232 in that order. Other ids
        /// leave the code null, but the score is still added.
        /// </summary>
        private void QualitaVitaXML(List<QualitaVita> qualitaVita, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici dati;
            for (int i = 0; i < qualitaVita.Count; i++)
            {
                var row = qualitaVita[i];
                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;
                switch (row.IdEQ)
                {
                    case 5:
                        dati.CodiceLANLETRA = "LANLETRA231";
                        break;
                    case 6:
                        dati.CodiceLANLETRA = "LANLETRA233";
                        break;
                    case 7:
                        dati.CodiceLANLETRA = "LANLETRA232";
                        break;
                }
                dati.Valore = row.Punteggio.ToString();
                dati.Data = row.Data;

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes each ICD9 classification as LANLETRA247 with the ICD9 code as its value, and adds
        /// the onset date when DataInizio is set.
        /// </summary>
        private void CodificheXMLICD9(List<Codifiche> codifiche, Dati_Anagrafici anagrafica)
        {
            Dati_Testo dati;
            for (int i = 0; i < codifiche.Count; i++)
            {
                var row = codifiche[i];
                dati = new Dati_Testo();

                dati.CodiceLANLETRA = "LANLETRA247";
                dati.IdCodice = row.IdCodice;
                dati.Data = row.Data;
                dati.Valore = row.CodiceICD9CM;

                if (row.DataInizio != DateTime.MinValue)
                {
                    dati.DataInsorgenza = row.DataInizio.ToString("yyyy-MM-dd");
                }

                anagrafica.Dati.Add(dati);
            }
        }
        /// <summary>
        /// Writes LANLETRA244 when StatoCart is 1, using DataStatoCart as both the date and the
        /// value; without that date nothing is written.
        /// </summary>
        private void AnagraficaDecesso(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.StatoCart != null)
            {

                if (anag.StatoCart == 1)
                {
                    if (anag.DataStatoCart != null)
                    {
                        Dati_Testo dati = new Dati_Testo();
                        dati.CodiceLANLETRA = "LANLETRA244";
                        dati.Data = anag.DataStatoCart.Value;
                        dati.Valore = anag.DataStatoCart.Value.ToString("yyyy-MM-dd");

                        anagrafica.Dati.Add(dati);
                    }
                }
            }
        }

        /// <summary>
        /// A non-zero level outside 1 to 5 still adds a LANLETRA246 record, with no value.
        /// </summary>
        private void Scolarita(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.ANScolarita != null && anag.ANScolarita != 0)
            {
                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA246";

                switch (anag.ANScolarita)
                {
                    case 1:
                        dati.Valore = "Analfabeta";
                        break;
                    case 2:
                        dati.Valore = "Inferiore";
                        break;
                    case 3:
                        dati.Valore = "Superiore";
                        break;
                    case 4:
                        dati.Valore = "Universitaria";
                        break;
                    case 5:
                        dati.Valore = "Necessita Mediatore Culturale";
                        break;
                }

                anagrafica.Dati.Add(dati);
            }
        }
        /// <summary>
        /// A non-zero code outside 1 to 10 still adds a LANLETRA259 record, with no value.
        /// </summary>
        private void ANProfessione(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.ANProfessione != null && anag.ANProfessione != 0)
            {
                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA259";

                switch (anag.ANProfessione)
                {
                    case 1:
                        dati.Valore = "Operaio / agricoltore / pescatore";
                        break;
                    case 2:
                        dati.Valore = "Impiegato / religioso / militare";
                        break;
                    case 3:
                        dati.Valore = "Professionista / Dirigente";
                        break;
                    case 4:
                        dati.Valore = "Casalinga";
                        break;
                    case 5:
                        dati.Valore = "Studente";
                        break;
                    case 6:
                        dati.Valore = "Disoccupato";
                        break;
                    case 7:
                        dati.Valore = "Artigiano / commerciante";
                        break;
                    case 8:
                        dati.Valore = "Autista";
                        break;
                    case 9:
                        dati.Valore = "Pensionato";
                        break;
                    case 10:
                        dati.Valore = "Altro";
                        break;
                }

                anagrafica.Dati.Add(dati);
            }
        }
        /// <summary>
        /// This duplicates ANProfessione and writes the same LANLETRA259 codes, so calling both would
        /// write the record twice.
        /// </summary>
        private void Professione(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.ANProfessione != null && anag.ANProfessione != 0)
            {
                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA259";

                switch (anag.ANProfessione)
                {
                    case 1:
                        dati.Valore = "Operaio / agricoltore / pescatore";
                        break;
                    case 2:
                        dati.Valore = "Impiegato / religioso / militare";
                        break;
                    case 3:
                        dati.Valore = "Professionista / Dirigente";
                        break;
                    case 4:
                        dati.Valore = "Casalinga";
                        break;
                    case 5:
                        dati.Valore = "Studente";
                        break;
                    case 6:
                        dati.Valore = "Disoccupato";
                        break;
                    case 7:
                        dati.Valore = "Artigiano / commerciante";
                        break;
                    case 8:
                        dati.Valore = "Autista";
                        break;
                    case 9:
                        dati.Valore = "Pensionato";
                        break;
                    case 10:
                        dati.Valore = "Altro";
                        break;
                }


                anagrafica.Dati.Add(dati);
            }
        }
        /// <summary>
        /// A non-zero code outside 1 to 6 still adds a LANLETRA258 record, with no value.
        /// </summary>
        private void StatoCivile(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.ANStatoCivile != null && anag.ANStatoCivile != 0)
            {
                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA258";

                switch (anag.ANStatoCivile)
                {
                    case 1:
                        dati.Valore = "Nubile / Celibe";
                        break;
                    case 2:
                        dati.Valore = "Coniugato /a";
                        break;
                    case 3:
                        dati.Valore = "Vedovo /a";
                        break;
                    case 4:
                        dati.Valore = "Separato / Divorziato";
                        break;
                    case 5:
                        dati.Valore = "Vive Solo";
                        break;
                    case 6:
                        dati.Valore = "Presenza care giver";
                        break;
                }


                anagrafica.Dati.Add(dati);
            }
        }
        /// <summary>
        /// Adds the LANLETRA260 record for any non-zero ANRazza; values outside 1 to 5 add it with
        /// no value.
        /// </summary>
        private void Origine(Anagrafica anag, Dati_Anagrafici anagrafica)
        {
            if (anag.ANRazza != null && anag.ANRazza != 0)
            {
                Dati_Testo dati = new Dati_Testo();
                dati.CodiceLANLETRA = "LANLETRA260";

                switch (anag.ANRazza)
                {
                    case 1:
                        dati.Valore = "Caucasica";
                        break;
                    case 2:
                        dati.Valore = "Africana";
                        break;
                    case 3:
                        dati.Valore = "Asiatica";
                        break;
                    case 4:
                        dati.Valore = "Aborigena";
                        break;
                    case 5:
                        dati.Valore = "Amerinda";
                        break;
                }

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one LANLETRA264 record per target row, copying only the meal values that are set;
        /// the unset ones keep the Dati_Testo defaults.
        /// </summary>
        private void AutocontrolloOrariXML(List<AutoControlloOrarioPasti> autocontrolli, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < autocontrolli.Count; i++)
            {
                var row = autocontrolli[i];
                Dati_Testo dati = new Dati_Testo();

                dati.CodiceLANLETRA = "LANLETRA264";
                if (row.Pasto0 != null)
                {
                    dati.Pasto0 = row.Pasto0.Value;
                }
                if (row.Pasto7 != null)
                {
                    dati.Pasto7 = row.Pasto7.Value;
                }
                dati.Data = row.Data;
                if (row.Pasto8 != null)
                {
                    dati.Pasto8 = row.Pasto8.Value;
                }
                if (row.Pasto11 != null)
                {
                    dati.Pasto11 = row.Pasto11.Value;
                }
                if (row.Pasto9 != null)
                {
                    dati.Pasto9 = row.Pasto9.Value;
                }
                if (row.Pasto6 != null)
                {
                    dati.Pasto6 = row.Pasto6.Value;
                }
                if (row.Pasto2 != null)
                {
                    dati.Pasto2 = row.Pasto2.Value;
                }
                if (row.Pasto4 != null)
                {
                    dati.Pasto4 = row.Pasto4.Value;
                }
                if (row.Pasto5 != null)
                {
                    dati.Pasto5 = row.Pasto5.Value;
                }
                if (row.Pasto1 != null)
                {
                    dati.Pasto1 = row.Pasto1.Value;
                }
                if (row.Pasto3 != null)
                {
                    dati.Pasto3 = row.Pasto3.Value;
                }
                if (row.Pasto10 != null)
                {
                    dati.Pasto10 = row.Pasto10.Value;
                }

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one LANLETRA501 record per COVID form, with the form id as its value.
        /// </summary>
        private void SchedeXml(List<Scheda> schede, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < schede.Count; i++)
            {
                var row = schede[i];

                Dati_Testo dati = new Dati_Testo();

                dati.CodiceLANLETRA = "LANLETRA501";
                dati.Data = row.Data;
                dati.Valore = row.IdScheda.ToString();

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one LANLETRA502 record per instrumental exam, carrying the service id, code and
        /// description.
        /// </summary>
        private void EsamiStrumentaliXml(List<EsameStrumentale> esamiStrumentali, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < esamiStrumentali.Count; i++)
            {
                var row = esamiStrumentali[i];

                Dati_Testo dati = new Dati_Testo();

                dati.CodiceLANLETRA = "LANLETRA502";
                dati.Data = row.Data;
                dati.IdCodice = row.IdPrest;
                dati.Codice = row.Codice;
                dati.Valore = row.Descrizione;

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes one LANLETRA503 record per COVID classification, with its ICD9 code as the value.
        /// </summary>
        private void classificazioniCovidXml(List<Codifiche> codifiche, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < codifiche.Count; i++)
            {
                var row = codifiche[i];

                Dati_Testo dati = new Dati_Testo();

                dati.CodiceLANLETRA = "LANLETRA503";
                dati.Data = row.Data;
                dati.Valore = row.CodiceICD9CM;
                dati.IdCodice = row.IdCodice;

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Maps Tecnologia 1 to 6 onto LANLETRA622 to LANLETRA627, dated from DataInizio. The value
        /// is DataFine, or an empty string while the use is still open. Other values leave the code
        /// null.
        /// </summary>
        private void usoTecnologieXml(List<UsoTecnologie> tecnologie, Dati_Anagrafici anagrafica)
        {
            for (int i = 0; i < tecnologie.Count; i++)
            {
                var row = tecnologie[i];

                Dati_Testo dati = new Dati_Testo();

                switch (row.Tecnologia)
                {
                    case 1:
                        dati.CodiceLANLETRA = "LANLETRA622";
                        break;
                    case 2:
                        dati.CodiceLANLETRA = "LANLETRA623";
                        break;
                    case 3:
                        dati.CodiceLANLETRA = "LANLETRA624";
                        break;
                    case 4:
                        dati.CodiceLANLETRA = "LANLETRA625";
                        break;
                    case 5:
                        dati.CodiceLANLETRA = "LANLETRA626";
                        break;
                    case 6:
                        dati.CodiceLANLETRA = "LANLETRA627";
                        break;
                }
                dati.Data = row.DataInizio;
                dati.Valore = row.DataFine.HasValue ? row.DataFine.Value.ToString("yyyy-MM-dd") : "";

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Uses the same two tables as the AMDA024 switch in AnagraficaXML. For example, type 20
        /// gives "19" when diabeteOld is -1 and "119" otherwise, type 24 gives "" and "124", and
        /// type 18 gives "" in both cases.
        /// </summary>
        private string CodificaTipoDiabete(int TipoDiabete, int diabeteOld)
        {
            string xml = "";
            if (diabeteOld == -1)
            {
                switch (TipoDiabete)
                {
                    case 1:
                        xml = "1";
                        break;
                    case 2:
                        xml = "2";
                        break;
                    case 3:
                        xml = "3";
                        break;
                    case 4:
                        xml = "4";
                        break;
                    case 5:
                        xml = "5";
                        break;
                    case 6:
                        xml = "6";
                        break;
                    case 7:
                        xml = "7";
                        break;
                    case 8:
                        xml = "8";
                        break;
                    case 9:
                        xml = "9";
                        break;
                    case 10:
                        xml = "10";
                        break;
                    case 11:
                        xml = "11";
                        break;
                    case 12:
                        xml = "12";
                        break;
                    case 13:
                        xml = "13";
                        break;
                    case 14:
                        xml = "14";
                        break;
                    case 15:
                        xml = "15";
                        break;
                    case 16:
                        xml = "16";
                        break;
                    case 17:
                        xml = "17";
                        break;
                    case 19:
                        xml = "18";
                        break;
                    case 20:
                        xml = "19";
                        break;
                    case 21:
                        xml = "20";
                        break;
                    case 0:
                        xml = "0";
                        break;
                    default:
                        xml = "";
                        break;
                }
            }
            else
            {
                switch (TipoDiabete)
                {
                    case 1:
                        xml = "101";
                        break;
                    case 2:
                        xml = "102";
                        break;
                    case 3:
                        xml = "103";
                        break;
                    case 4:
                        xml = "104";
                        break;
                    case 5:
                        xml = "105";
                        break;
                    case 6:
                        xml = "106";
                        break;
                    case 7:
                        xml = "107";
                        break;
                    case 8:
                        xml = "108";
                        break;
                    case 9:
                        xml = "109";
                        break;
                    case 10:
                        xml = "110";
                        break;
                    case 11:
                        xml = "111";
                        break;
                    case 12:
                        xml = "112";
                        break;
                    case 13:
                        xml = "113";
                        break;
                    case 14:
                        xml = "114";
                        break;
                    case 15:
                        xml = "115";
                        break;
                    case 16:
                        xml = "116";
                        break;
                    case 17:
                        xml = "117";
                        break;
                    case 19:
                        xml = "118";
                        break;
                    case 20:
                        xml = "119";
                        break;
                    case 21:
                        xml = "120";
                        break;
                    case 24:
                        xml = "124";
                        break;
                    case 25:
                        xml = "125";
                        break;
                    case 26:
                        xml = "126";
                        break;
                    case 27:
                        xml = "127";
                        break;
                    case 28:
                        xml = "128";
                        break;
                    case 29:
                        xml = "129";
                        break;
                    case 0:
                        xml = "0";
                        break;
                    default:
                        xml = "";
                        break;
                }

            }
            return xml;
        }
        /// <summary>
        /// Writes nine numeric records per stored result, coded as "AMDIA" plus IdScheda plus a
        /// two-digit suffix from 01 to 09; IdScheda 12 gives AMDIA1201 to AMDIA1209. The suffixes
        /// follow the order of the last, average, quality and exam-count fields below.
        /// </summary>
        private void RisultatiAIXML(List<StoricoRisultatoAI> risultatiAI, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici dati;

            for (int i = 0; i < risultatiAI.Count; i++)
            {
                var row = risultatiAI[i];

                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "01";
                dati.Data = row.Data;
                dati.Valore = row.SCScoreLastValue.ToString();

                anagrafica.Dati.Add(dati);
                
                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "02";
                dati.Valore = row.SCScoreAvgValue.ToString();

                anagrafica.Dati.Add(dati);
                
                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "03";
                dati.Valore = row.SCScoreLastValue02.ToString();

                anagrafica.Dati.Add(dati);
                
                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "04";
                dati.Valore = row.SCScoreAvgValue02.ToString();

                anagrafica.Dati.Add(dati);
                
                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "05";
                dati.Valore = row.SCQuality.ToString();

                anagrafica.Dati.Add(dati);
                
                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "06";
                dati.Valore = row.SCQuality02.ToString();

                anagrafica.Dati.Add(dati);

                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "07";
                dati.Valore = row.SCNumEsami.ToString();

                anagrafica.Dati.Add(dati);

                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "08";
                dati.Valore = row.SCNumEsamiGood.ToString();

                anagrafica.Dati.Add(dati);

                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.Data = row.Data;
                dati.CodiceLANLETRA = "AMDIA" + row.IdScheda.ToString() + "09";
                dati.Valore = row.SCPercEsamiGood.ToString();

                anagrafica.Dati.Add(dati);
            }
        }

        /// <summary>
        /// Writes two numeric counts per log row, AMDIA001 and AMDIA002. When present, the hour and
        /// minute of the last signal and of the last click are added as AMDIA003 and AMDIA004.
        /// </summary>
        private void LogLampeggiXML(List<LogLampeggio> loglampeggi, Dati_Anagrafici anagrafica)
        {
            Dati_Numerici dati;
            Dati_Testo td;

            for (int i = 0; i < loglampeggi.Count; i++)
            {
                var row = loglampeggi[i];

                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.CodiceLANLETRA = "AMDIA001";
                dati.Data = row.Data;
                dati.Valore = row.NumSegnalazioni.ToString();

                anagrafica.Dati.Add(dati);

                dati = new Dati_Numerici();
                dati.IdFarm = -1;
                dati.Max = -1;
                dati.Min = -1;
                dati.IdPasto = -1;
                dati.FrequenzaAssunzione = -1;
                dati.FrequenzaVolte = -1;
                dati.Continuativo = -1;

                dati.CodiceLANLETRA = "AMDIA002";
                dati.Data = row.Data;
                dati.Valore = row.NumClick.ToString();

                anagrafica.Dati.Add(dati);
                if (row.LastSegnalazione != null)
                {
                    td = new Dati_Testo();

                    td.CodiceLANLETRA = "AMDIA003";
                    td.Data = row.Data;
                    td.Valore = row.LastSegnalazione.Value.ToString("HH:mm");

                    anagrafica.Dati.Add(td);
                }
                if (row.LastClick != null)
                {
                    td = new Dati_Testo();

                    td.CodiceLANLETRA = "AMDIA004";
                    td.Data = row.Data;
                    td.Valore = row.LastClick.Value.ToString("HH:mm");

                    anagrafica.Dati.Add(td);
                }
            }
        }

        #region Functions AggiuntA

        /// <summary>
        /// Loads a script from the assembly resources, choosing the SQL or Oracle folder according
        /// to the process-wide engine type. A name that matches no resource returns null, which
        /// AggiornaDB treats as nothing to run.
        /// </summary>
        private string GetEmbeddedResource(string resourceName, System.Reflection.Assembly assembly)
        {
            #region Carico dallo schema
            string scriptPath;
            if (Constants.CurrentDBEngineType == SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses.DBEngineType.SQL)
            {
                scriptPath = "SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Script.SQL." + resourceName;
            }
            else
            {
                scriptPath = "SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Script.Oracle." + resourceName;
            }

            using (var resourceStream = assembly.GetManifestResourceStream(scriptPath))
            {
                if (resourceStream == null)
                    return null;
                using (var reader = new StreamReader(resourceStream, System.Text.Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            #endregion
        }

        /// <summary>
        /// Each script's index is the schema version it brings the database to: AggiornaDB runs
        /// every index above the stored VersioneLANLETRA and then stores that index. Index 0 holds
        /// no script. A new script goes at the next index, with the array length raised to match,
        /// and existing entries must not move, because databases already record the index they have
        /// reached.
        /// </summary>
        private string[] RiempiVettoreScriptLANLETRA()
        {
            string[] vectScript = new string[19];
            vectScript[0] = null;
            vectScript[1] = "217 - LANLETRASurvay.sql";
            vectScript[2] = "218 - LANLETRADoctorDetails.sql";
            vectScript[3] = "LANLETRA_Script_Classificazioni.sql";
            vectScript[4] = "LANLETRA_Script_EsamiLaboratorio.sql";
            vectScript[5] = "LANLETRA_Script_Prestazioni.sql";
            vectScript[6] = "LANLETRA_ScriptNew.sql";
            vectScript[7] = "LANLETRA_SchedeCodifiche_REV1.sql";
            vectScript[8] = "LANLETRA_SchedePrestazioni_REV1.sql";
            vectScript[9] = "LANLETRA_ValorinNumImpostazioni_REV1.sql";
            vectScript[10] = "LANLETRA_SchedeCodifiche_REV2.sql";
            vectScript[11] = "LANLETRA_SchedeCodifiche_REV3.sql";
            vectScript[12] = "LANLETRA_Script_Classificazione_Gravidanza.sql";
            vectScript[13] = "LANLETRA_Script_Esami_Gravidanza.sql";
            vectScript[14] = "LANLETRA_Script_Esami_Potassiemia.sql";
            vectScript[15] = "LANLETRA_Script_Esami_IA.sql";
            vectScript[16] = "LANLETRA_Script_Esami_2025.sql";
            vectScript[17] = "LANLETRA_Script_Prestazioni_2025.sql";
            vectScript[18] = "LANLETRA_Script_Classificazioni_2025.sql";
            return vectScript;
        }
        /// <summary>
        /// Brings the database up to the newest script. For example, with a stored version of 15,
        /// the scripts at indices 16, 17 and 18 run in turn, and the version is stored after each
        /// one; with 18 or more, nothing runs. A script that throws leaves the version at the last
        /// completed one, so the next run starts again from the failing script, including any of
        /// its chunks that had already run.
        /// </summary>
        private void AggiornaDB()
        {
            string[] vectScriptSql = RiempiVettoreScriptLANLETRA();

            //Check custom field
            _ADOServer.CreaCampoImpostazioni("VersioneLANLETRA");

            int versioneDb = _ADOServer.GetVersioneLANLETRA();

            //Update db
            if (versioneDb + 1 >= vectScriptSql.Length) { return; }

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

            for (int t = versioneDb + 1; t < vectScriptSql.Length; t++)
            {
                string EmbeddedResource = GetEmbeddedResource(vectScriptSql[t], assembly);

                // A script missing from the resources leaves the version unchanged for that index.
                // A later index that does run then stores its higher number, so the missing script
                // is not retried.
                if (EmbeddedResource != null)
                {
                    // Scripts are split on the "**GO**" marker, and each non-blank chunk runs as a
                    // separate command.
                    var arrayScript = EmbeddedResource.Split(new string[] { "**GO**" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arrayScript.Length; i++)
                    {
                        if(arrayScript[i].Trim() != "")
                          _ADOServer.ExecuteCommand(arrayScript[i]);
                    }

                    //Update exist field
                    string strQuery = "UPDATE Impostazioni SET VersioneLANLETRA=" + t.ToString();

                    _ADOServer.ExecuteCommand(strQuery);                    
                }
            }
        }
        #endregion
        #endregion
        #endregion
        #region InternalClasses
        /// <summary>
        /// Run state shared by every ManagerServer in the process. StatusProgresso holds 0 for
        /// idle, 1 for running, 2 for finished or -1 for failed, and StatusPercentage runs from 0
        /// to 100 during a run. Start, stop, status and the worker coordinate through StatusLock.
        /// TokenSource is replaced at each start and disposed when its run ends.
        /// </summary>
        private static class ExtractionManager
        {
            public static double StatusPercentage = 0.0;
            public static int StatusProgresso = 0;
            public static object StatusLock = new object();
            public static CancellationTokenSource TokenSource = new CancellationTokenSource();
        }
        #endregion
    }
}
