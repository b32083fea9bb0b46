/*
 * Static gateway to an update engine that runs in-process through ServerManager when the inherited
 * Local flag is set, and otherwise through a "DLLExecutor" service. LoadDLL stores the INSTANCEID
 * that the service returns, both in Instance and in the configuration. Every remote operation
 * sends that ID, so LoadDLL must run first. Each operation turns its parameters into JSON, then
 * into UTF-8 bytes, then into Base64. It passes that string either to a new ServerManager or
 * inside an ExecuteMethod payload, and decodes the reply the same way in reverse before
 * deserializing it. Notifications from a local ServerManager are re-raised through the static
 * events.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SYMENIX.AggiornamentoFarmaci.ServerManager;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using META = SYMENIX.AggiornamentoFarmaci.ServerManager;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using System.Text;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    public class AggiornamentoFarmaciDataAccess : LocalDataAccess
    {

        #region [*** EVENTI x NOTIFICHE ***]

        /// <summary>
        /// All six events are static and are raised with a null sender, so handlers must not rely
        /// on the sender. Each On* method does nothing when no handler is attached.
        /// </summary>
        public static event Action<object, string> NotificaMessaggio;
        public static void OnNotificaMessaggio(string msg)
        {
            if (NotificaMessaggio != null)
            {
                NotificaMessaggio(null, msg);
            }
        }

        public static event Action<object, string> NotificaErrore;
        protected static void OnNotificaErrore(string msg)
        {
            if (NotificaErrore != null)
            {
                NotificaErrore(null, msg);
            }
        }

        /// <summary>
        /// Within this class, only the forwarding Man_* handlers raise these events, and those
        /// handlers are attached only in local mode.
        /// </summary>
        public static event Action<object, StatusProgresso> NotificaStatusProgresso;
        public static void OnNotificaStatusProgresso(StatusProgresso status)
        {
            if (NotificaStatusProgresso != null)
            {
                NotificaStatusProgresso(null, status);
            }
        }

        public static event Action<object, double> NotificaStatusPercentage;
        public static void OnNotificaStatusPercentage(double percentage)
        {
            if (NotificaStatusPercentage != null)
            {
                NotificaStatusPercentage(null, percentage);
            }
        }

        public static event Action<object, double> NotificaSubStatusPercentage;
        public static void OnNotificaSubStatusPercentage(double percentage)
        {
            if (NotificaSubStatusPercentage != null)
            {
                NotificaSubStatusPercentage(null, percentage);
            }
        }

        public static event Action<object, string> NotificaSubStatusPercentageDescription;
        protected static void OnNotificaSubStatusPercentageDescription(string description)
        {
            if (NotificaSubStatusPercentageDescription != null)
            {
                NotificaSubStatusPercentageDescription(null, description);
            }
        }

        #endregion


        /// <summary>
        /// Local mode needs no service, so it reports 1 at once. Otherwise the service's own answer
        /// to the GET call is returned as it is.
        /// </summary>
        internal static int CheckServizio()
        {
            if (Local) { return 1; }
            return CallService<int>("DLLExecutor", "CheckServizio", true, "GET");
        }


        /// <summary>
        /// Sends the plugin identity read from appSettings (ProgId, ProgVersion, DLLName, LockID)
        /// and returns the service's reply string unchanged. A missing key becomes a null property
        /// in the JSON.
        /// </summary>
        internal static string CheckPlugin()
        {
            var comando = new
            {
                ProgID = ConfigurationManager.AppSettings["ProgId"],
                ProgVersion = ConfigurationManager.AppSettings["ProgVersion"],
                AssemblyName = ConfigurationManager.AppSettings["DLLName"],
                LockID = ConfigurationManager.AppSettings["LockID"],
            };
            var comandoJSON = Newtonsoft.Json.Linq.JObject.FromObject(comando);
            return CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "InviaComandoCHK_PLUGIN", comandoJSON, false);

        }

        /// <summary>
        /// Returns "1" on success, or "errore" with a message in errore. Unlike LoadDLL it sends no
        /// LockID, and unlike CheckServizio it calls the service even in local mode.
        /// </summary>
        internal static string UpdatePlugin(out string errore)
        {
            errore = "";

            // BaseDirectory may lack a trailing backslash, so one is added before the file name.
            // For example, "C:\App" becomes "C:\App\packupdate.zip".
            var app = AppDomain.CurrentDomain.BaseDirectory;
            if (!app.EndsWith("\\"))
                app += "\\";
            var percorsoFilePacchetto = app + "packupdate.zip";
            // A missing package stops the method here, without contacting the service.
            if (!File.Exists(percorsoFilePacchetto))
            {
                errore = "Il file " + percorsoFilePacchetto + " non esiste";
                return "errore";
            }
            // The whole file is read into memory and sent as one Base64 string inside the JSON, so
            // the request is about four thirds of the file size.
            var contenutoPacchetto = Convert.ToBase64String(File.ReadAllBytes(percorsoFilePacchetto));

            var comando = new
            {
                ProgID = ConfigurationManager.AppSettings["ProgId"],
                ProgVersion = ConfigurationManager.AppSettings["ProgVersion"],
                AssemblyName = ConfigurationManager.AppSettings["DLLName"],
                PackContent = contenutoPacchetto
            };

            var comandoJSON = Newtonsoft.Json.Linq.JObject.FromObject(comando);
            string result = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "InviaComandoUPDATE_PLUGIN", comandoJSON, false);

            // Any reply other than exactly "1", including null, is turned into "errore".
            if (result != "1")
            {
                errore = "Aggiornamento plugin non eseguito";
                result = "errore";
            }

            return result;
        }

        /// <summary>
        /// Asks the service to load the configured assembly and type. The service is called
        /// whatever the value of Local.
        /// </summary>
        internal static string LoadDLL(out string errore)
        {
            string result = "0";

            var comando = new
            {
                ProgID = ConfigurationManager.AppSettings["ProgId"],
                ProgVersion = ConfigurationManager.AppSettings["ProgVersion"],
                AssemblyName = ConfigurationManager.AppSettings["DLLName"],
                LockID = ConfigurationManager.AppSettings["LockID"],
                TypeName = ConfigurationManager.AppSettings["TypeName"],
            };
            var comandoJSON = Newtonsoft.Json.Linq.JObject.FromObject(comando);

            // The reply is the instance ID that identifies the loaded engine in all later
            // ExecuteMethod and UnloadDLL calls.
            string INSTANCEID = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "InviaComandoLOAD_DLL", comandoJSON, false);

            errore = "";
            // A null or empty ID counts as failure, and the previous Instance values are then left
            // untouched.
            if (!string.IsNullOrEmpty(INSTANCEID))
            {
                // On success, Instance is reset (not unloaded, progress 0). The same ID and a zero
                // progress are then written through ConfigurationSettings and saved.
                var configSetting = new Impostazioni.ConfigurationSettings();
                configSetting.openConfiguration();
                Instance.unloaded = false;
                Instance.INSTANCEID = INSTANCEID;
                Instance.STATOPROGRESSO = 0;
                configSetting.writeCustomKey("INSTANCEID", "INSTANCEID", Instance.INSTANCEID);
                configSetting.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
                configSetting.SaveConfiguration();
                result = "1";
            }
            else
            {
                errore = "Il comando InviaComandoLOAD_DLL non ha restituito alcun INSTANCEID";
                result = "errore";
            }

            return result;
        }

        /// <summary>
        /// Sends the stored INSTANCEID. In local mode nothing was loaded remotely, so the method
        /// returns an empty string without a call.
        /// </summary>
        internal static string UnloadDLL()
        {
            if (Local) { return ""; }
            var comando = new
            {
               instanceID=Instance.INSTANCEID
            };
            var comandoJSON = Newtonsoft.Json.Linq.JObject.FromObject(comando);
            return CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "UnloadDLL", comandoJSON, false);
        }

        /// <summary>
        /// Starts an update for a login and a centre, and returns the EsitoOperazione decoded from
        /// the engine's reply.
        /// </summary>
        internal static EsitoOperazione StartAggiornamento(int idLogin, int idCentro)
        {
            string retVal;

            var sInstTemp = new
            {
                IdLogin = idLogin,
                IdCentro = idCentro
            };

            // Example: idLogin 3 and idCentro 7 give {"IdLogin":3,"IdCentro":7}, which is then
            // UTF-8 encoded and Base64 encoded for transport.
            var inputJSON = JsonConvert.SerializeObject( Newtonsoft.Json.Linq.JObject.FromObject(sInstTemp));

            string inputBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(inputJSON));

            if (Local)
            {
                int tipoDB = 0;
                // A missing or non-numeric Tipodb setting leaves tipoDB at 0, because TryParse
                // writes 0 on failure.
                Int32.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDB);
                // A new ServerManager is built on every call from the inherited ConnectionString
                // and the application folder, so this class keeps no engine object between calls.
                var man = new META::ServerManager(ConnectionString, tipoDB, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                man.Local = true;
                // This method forwards all six notifications; the other local calls attach fewer
                // handlers.
                man.NotificaMessaggio += Man_NotificaMessaggio;
                man.NotificaErrore += Man_NotificaErrore;
                man.NotificaStatusPercentage += Man_NotificaStatusPercentage;
                man.NotificaSubStatusPercentage += Man_NotificaSubStatusPercentage;
                man.NotificaStatusProgresso += Man_NotificaStatusProgresso;
                man.NotificaSubStatusPercentageDescription += Man_NotificaSubStatusPercentageDescription;
                retVal = man.StartAggiornamento(inputBase64);
            }
            else
            {
                // Remote mode wraps the same Base64 input together with the method name and the
                // stored instance ID. The reply is decoded below in the same Base64 JSON form.
                var payload = new { InstanceID = Instance.INSTANCEID, MethodName="StartAggiornamento", InputBase64 = inputBase64 };
                var payloadJSON = Newtonsoft.Json.Linq.JObject.FromObject(payload);
                retVal = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "ExecuteMethod", payloadJSON, false);
            }


            // A null or non-Base64 reply makes FromBase64String throw. Nothing here catches it, so
            // the exception reaches the caller.
            EsitoOperazione retValObj = Newtonsoft.Json.JsonConvert.DeserializeObject<EsitoOperazione>(Encoding.UTF8.GetString( Convert.FromBase64String(retVal)));
            return retValObj;

        }

        /// <summary>
        /// These handlers drop the ServerManager sender and re-raise through the static events,
        /// which is why subscribers see null as the sender.
        /// </summary>
        private static void Man_NotificaMessaggio(object sender, string msg)
        {
            OnNotificaMessaggio(msg);
        }
        private static void Man_NotificaErrore(object sender, string msg)
        {
            OnNotificaErrore(msg);
        }
        private static void Man_NotificaStatusProgresso(object sender, StatusProgresso status)
        {
            OnNotificaStatusProgresso(status);
        }
        private static void Man_NotificaStatusPercentage(object sender, double percentage)
        {
            OnNotificaStatusPercentage(percentage);
        }
        private static void Man_NotificaSubStatusPercentage(object sender, double percentage)
        {
            OnNotificaSubStatusPercentage(percentage);
        }
        private static void Man_NotificaSubStatusPercentageDescription(object sender, string description)
        {
            OnNotificaSubStatusPercentageDescription(description);
        }


        /// <summary>
        /// Stops the running update. No parameters are needed, so a fixed text is Base64 encoded in
        /// place of JSON input.
        /// </summary>
        internal static EsitoOperazione StopAggiornamento()
        {

            string retVal;


            string inputBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes("NULLA"));


            if (Local)
            {
                int tipoDB = 0;
                Int32.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDB);
                var man = new META::ServerManager(ConnectionString, tipoDB, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                man.Local = true;
                // Five notifications are forwarded here; the sub-status description event is not
                // attached.
                man.NotificaMessaggio += Man_NotificaMessaggio;
                man.NotificaErrore += Man_NotificaErrore;
                man.NotificaStatusPercentage += Man_NotificaStatusPercentage;
                man.NotificaSubStatusPercentage += Man_NotificaSubStatusPercentage;
                man.NotificaStatusProgresso += Man_NotificaStatusProgresso;
                retVal = man.StopAggiornamento(inputBase64);
            }
            else
            {
                var payload = new { InstanceID = Instance.INSTANCEID, MethodName = "StopAggiornamento", InputBase64 = inputBase64 };
                var payloadJSON = Newtonsoft.Json.Linq.JObject.FromObject(payload);
                retVal = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "ExecuteMethod", payloadJSON, false);
            }


            EsitoOperazione retValObj = Newtonsoft.Json.JsonConvert.DeserializeObject<EsitoOperazione>(Encoding.UTF8.GetString(Convert.FromBase64String(retVal)));
            return retValObj;

        }

        /// <summary>
        /// Reads the current update state. In local mode the ServerManager is created without
        /// setting Local and without forwarding any notification.
        /// </summary>
        internal static StatoAggiornamento GetStatoAggiornamento()
        {
            string retVal;

            string inputBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes("NULLA"));


            if (Local)
            {
                int tipoDB = 0;
                Int32.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDB);
                var man = new META::ServerManager(ConnectionString, tipoDB, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                retVal = man.GetStatoAggiornamento(inputBase64);
            }
            else
            {
                var payload = new { InstanceID = Instance.INSTANCEID, MethodName = "GetStatoAggiornamento", InputBase64 = inputBase64 };
                var payloadJSON = Newtonsoft.Json.Linq.JObject.FromObject(payload);
                retVal = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "ExecuteMethod", payloadJSON, false);
            }

            // Decoding follows the same path as in StartAggiornamento, but the result is a
            // StatoAggiornamento object.
            StatoAggiornamento retValObj = Newtonsoft.Json.JsonConvert.DeserializeObject<StatoAggiornamento>(Encoding.UTF8.GetString(Convert.FromBase64String(retVal)));
            return retValObj;

        }


        /// <summary>
        /// Local mode forwards only messages and errors for this call.
        /// </summary>
        internal static bool CheckLogAggiornamento()
        {
            string retVal;

            string inputBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes("NULLA"));


            if (Local)
            {
                int tipoDB = 0;
                Int32.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDB);
                var man = new META::ServerManager(ConnectionString, tipoDB, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                man.Local = true;
                man.NotificaMessaggio += Man_NotificaMessaggio;
                man.NotificaErrore += Man_NotificaErrore;
                retVal = man.CheckLogAggiornamento(inputBase64);
            }
            else
            {
                var payload = new { InstanceID = Instance.INSTANCEID, MethodName = "CheckLogAggiornamento", InputBase64 = inputBase64 };
                var payloadJSON = Newtonsoft.Json.Linq.JObject.FromObject(payload);
                retVal = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "ExecuteMethod", payloadJSON, false);
            }

            // The decoded reply must be a JSON boolean such as true; other content makes
            // deserialization throw.
            bool retValObj = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(Encoding.UTF8.GetString(Convert.FromBase64String(retVal)));

            return retValObj;
        }

        /// <summary>
        /// Returns the last update recorded for one centre. The input is {"IdCentro":n} in the
        /// usual Base64 form.
        /// </summary>
        internal static AggFarmaci GetLastAggiornamento(int idCentro)
        {
            string retVal;

            var sInstTemp = new
            {
                IdCentro = idCentro
            };

            var inputJSON = JsonConvert.SerializeObject(Newtonsoft.Json.Linq.JObject.FromObject(sInstTemp));

            string inputBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(inputJSON));


            if (Local)
            {
                int tipoDB = 0;
                Int32.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDB);
                var man = new META::ServerManager(ConnectionString, tipoDB, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                man.Local = true;
                man.NotificaMessaggio += Man_NotificaMessaggio;
                man.NotificaErrore += Man_NotificaErrore;
                retVal = man.GetLastAggiornamento(inputBase64);
            }
            else
            {
                var payload = new { InstanceID = Instance.INSTANCEID, MethodName = "GetLastAggiornamento", InputBase64 = inputBase64 };
                var payloadJSON = Newtonsoft.Json.Linq.JObject.FromObject(payload);
                retVal = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "ExecuteMethod", payloadJSON, false);
            }

            AggFarmaci retValObj = Newtonsoft.Json.JsonConvert.DeserializeObject<AggFarmaci>(Encoding.UTF8.GetString(Convert.FromBase64String(retVal)));
            return retValObj;
        }

        /// <summary>
        /// Returns the log entries for one update ID. The input is {"IdAggiornamento":n}.
        /// </summary>
        internal static List<AggFarmaciLog> GetFarmaciPerLogAggiornamento(int idAggiornamento)
        {
            string retVal;

            var sInstTemp = new
            {
                IdAggiornamento = idAggiornamento
            };

            var inputJSON = JsonConvert.SerializeObject(Newtonsoft.Json.Linq.JObject.FromObject(sInstTemp));

            string inputBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(inputJSON));


            if (Local)
            {
                int tipoDB = 0;
                Int32.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDB);
                var man = new META::ServerManager(ConnectionString, tipoDB, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                man.Local = true;
                man.NotificaMessaggio += Man_NotificaMessaggio;
                man.NotificaErrore += Man_NotificaErrore;
                retVal = man.GetFarmaciPerLogAggiornamento(inputBase64);
            }
            else
            {
                var payload = new { InstanceID = Instance.INSTANCEID, MethodName = "GetFarmaciPerLogAggiornamento", InputBase64 = inputBase64 };
                var payloadJSON = Newtonsoft.Json.Linq.JObject.FromObject(payload);
                retVal = CallService<Newtonsoft.Json.Linq.JObject, string>("DLLExecutor", "ExecuteMethod", payloadJSON, false);
            }

            // A reply that decodes to JSON null yields a null list rather than an empty one.
            List<AggFarmaciLog> retValObj = Newtonsoft.Json.JsonConvert.DeserializeObject<List<AggFarmaciLog>>(Encoding.UTF8.GetString(Convert.FromBase64String(retVal)));
            return retValObj;
        }

    }
}
