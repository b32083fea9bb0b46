/*
 * Gives the OneClick client one set of static operations that run either in-process through a
 * ServerManager or through a remote DLLExecutor service, depending on the inherited Local flag. In
 * remote mode, InizializzaRemoteRun checks the plugin, uploads a local update package when the
 * check reports "0", and then loads the DLL. Loading returns an instance id, which is kept in
 * Instance and in the saved configuration until UnloadDLL clears it. The five search and tagging
 * methods send JSON parameters wrapped in Base64 and decode a Base64 JSON reply, so local and
 * remote runs return the same result types. EsportaExcel writes a patient list and summary figures
 * to a two-sheet workbook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.ConnectionObjects;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Login.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.Plugins.CommonObjects;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Log_Parameters;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Log;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using System.IO;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.DocumentObj;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.DataBase.ServerComponent;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.DocChangedEditing;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.ClassiUtenti;
using SymeNix.OneClick.ServerManager;
using SymeNix.OneClick.ServerManager.Componenti;
using System.Configuration;
using System.Security.Cryptography;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using ConfigurationSettings = SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings;

namespace SymeNix.OneClick
{
    /// <summary>
    /// Every member shown is static and relies on Local, ConnectionString, TipoDb, CallService and
    /// Instance, which are inherited or imported rather than declared here.
    /// </summary>
    public class DataAccess : LocalDataAccess
    {
        #region METODI STATICI DataAccess

        /// <summary>
        /// Inizializzazione della DLL remota.
        /// </summary>
        internal static bool InizializzaRemoteRun(ConfigRemoteRun configRemoteRun, out string errore)
        {
            // Starts empty so that a successful run returns with no message.
            errore = "";
            // A reply of "0" sends the run through UpdatePlugin and "1" goes straight to loading.
            // Any other reply returns false at the else branch with errore still empty.
            string checkPlugin = CheckPlugin(configRemoteRun);
            if (checkPlugin == "0")
            {
                // UpdatePlugin returns "1" or "errore", so a failed upload fails the whole
                // initialization with its message. For example, "0" followed by "1" from the
                // update and "1" from the load gives true.
                checkPlugin = UpdatePlugin(configRemoteRun, out errore);
            }

            if (checkPlugin == "1")
            {
                // LoadDLL returns "1" only when the service handed back a non-empty instance id,
                // and it also stores that id.
                checkPlugin = LoadDLL(configRemoteRun, out errore);
                if (checkPlugin != "1")
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// In local mode this reports 1 without contacting anything. Otherwise it returns the
        /// integer from a GET to DLLExecutor/CheckServizio.
        /// </summary>
        internal static int CheckServizio()
        {
            if (Local)
            {
                return 1;
            }

            return CallService<int>("DLLExecutor", nameof(CheckServizio), true, "GET");
        }

        /// <summary>
        /// Scarica la DLL per terminare.
        /// </summary>
        internal static string UnloadDLL()
        {
            // In local mode nothing is sent and no state changes, so the empty string is returned.
            string result = "";
            if (Local)
            {
                result = "";
            }
            else
            {
                // The id must be read here, before it is cleared a few lines below, or the service
                // would receive an empty INSTANCEID.
                var json = JObject.FromObject(new { Instance.INSTANCEID });
                result = CallService<JObject, string>("DLLExecutor", nameof(UnloadDLL), json, false, "POST");
                // The in-memory and saved state is reset whatever the service replied. After this,
                // ExecuteMethod calls carry an empty INSTANCEID.
                Instance.unloaded = true;
                // Clears INSTANCEID and resets STATOPROGRESSO to 0 both in Instance and in the
                // configuration, then saves the configuration so the cleared values are kept.
                ConfigurationSettings configuration = new ConfigurationSettings();
                configuration.openConfiguration();
                Instance.STATOPROGRESSO = 0;
                Instance.INSTANCEID = "";
                configuration.writeCustomKey("INSTANCEID", "INSTANCEID", "");
                configuration.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
                configuration.SaveConfiguration();
            }
            return result;

        }

        /// <summary>
        /// Check Plugin.
        /// </summary>
        internal static string CheckPlugin(ConfigRemoteRun configRemoteRun)
        {
            // Sends the program identity and LockID and returns the reply unchanged. Only
            // InizializzaRemoteRun interprets it.
            var json = JObject.FromObject(new { configRemoteRun.ProgId, configRemoteRun.ProgVersion, configRemoteRun.DLLName, configRemoteRun.LockID });
            var result = CallService<JObject, string>("DLLExecutor", "InviaComandoCHK_PLUGIN", json, false, "POST");
            return result;
        }

        /// <summary>
        /// Update plugin.
        /// </summary>
        internal static string UpdatePlugin(ConfigRemoteRun configRemoteRun, out string errore)
        {
            // The initial "0" is always overwritten, so this method returns only "1" or "errore".
            string result = "0";
            var appDomain = AppDomain.CurrentDomain.BaseDirectory;
            errore = "";
            // Appends a separator so the concatenation below forms a path, for example "C:\App"
            // plus "packupdate.zip" becomes "C:\App\packupdate.zip".
            if (!appDomain.EndsWith("\\"))
            {
                appDomain += "\\";
            }

            string filepathRootLocal = appDomain + "packupdate.zip";
            if (File.Exists(filepathRootLocal))
            {
                // The whole zip is read into memory and sent Base64-encoded in the pack field of
                // the request body. LockID is not part of this request.
                string pack = Convert.ToBase64String(File.ReadAllBytes(filepathRootLocal));
                var json = JObject.FromObject(new { configRemoteRun.ProgId, configRemoteRun.ProgVersion, configRemoteRun.DLLName, pack });
                result = CallService<JObject, string>("DLLExecutor", "InviaComandoUPDATE_PLUGIN", json, false, "POST");
                // Any reply other than "1" is turned into "errore" with a fixed message.
                if (result != "1")
                {
                    errore = "Aggiornamento plugin non eseguito";
                    result = "errore";
                }
            }
            else
            {
                // When the package is missing, the service is never called and the message
                // includes the full path that was searched.
                errore = "Il file " + filepathRootLocal + " non esiste";
                result = "errore";
            }

            return result;
        }

        /// <summary>
        /// Load DLL.
        /// </summary>
        internal static string LoadDLL(ConfigRemoteRun configRemoteRun, out string errore)
        {
            string result = "0";

            // Unlike CheckPlugin, this request also carries TypeName.
            var json = JObject.FromObject(new { configRemoteRun.ProgId, configRemoteRun.ProgVersion, configRemoteRun.DLLName, configRemoteRun.LockID, configRemoteRun.TypeName });
            string instanceId = CallService<JObject, string>("DLLExecutor", "InviaComandoLOAD_DLL", json, false, "POST");
            errore = "";
            // Any non-empty reply is taken as the new instance id. No other check is made on its
            // content.
            if (!string.IsNullOrEmpty(instanceId))
            {
                // Marks the DLL as loaded, stores the id and a progress of 0, and saves them. This
                // mirrors what UnloadDLL clears.
                ConfigurationSettings configuration = new ConfigurationSettings();
                configuration.openConfiguration();
                Instance.unloaded = false;
                Instance.INSTANCEID = instanceId;
                Instance.STATOPROGRESSO = 0;
                configuration.writeCustomKey("INSTANCEID", "INSTANCEID", Instance.INSTANCEID);
                configuration.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
                configuration.SaveConfiguration();
                result = "1";
            }
            else
            {
                errore = "Il comando InviaComandoLOAD_DLL non ha restituito alcun INSTANCEID";
                result = "errore";
            }

            return result;
        }

        #endregion

        #region METODI OneClick

        /// <summary>
        /// Returns the dynamic-field definition used by OneClick, wrapped in an EsitoOperazione.
        /// </summary>
        internal static EsitoOperazione<AnagCampiDinamici> GetCampoOneClick()
        {
            string result;
            if (Local)
            {
                // This local branch uses the inherited TipoDb. The other local branches in this
                // region parse Tipodb from AppSettings instead.
                ServerManager.ServerManager sm = new ServerManager.ServerManager(ConnectionString, TipoDb, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                result = sm.GetCampoOneClick(string.Empty);
            }
            else
            {
                // The remote method takes no real input, so the JSON string literal "NULLA" is
                // sent as a placeholder. The local call passes string.Empty.
                string json = JsonConvert.SerializeObject("NULLA",Formatting.None);
                var json64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
                // Envelope shape shared by every remote call here: the current INSTANCEID, the
                // remote method name in Metodo, and the Base64 JSON in Parametri.
                var jsonLambda = JObject.FromObject(new { Instance.INSTANCEID, Metodo = "GetCampoOneClick", Parametri = json64 });
                result = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", jsonLambda, false, "POST");
            }

            // Both branches must produce Base64 of UTF-8 JSON. Convert.FromBase64String throws on
            // a null or malformed reply, so such a reply surfaces as an exception rather than as a
            // failed result.
            return JsonConvert.DeserializeObject<EsitoOperazione<AnagCampiDinamici>>(Encoding.UTF8.GetString(Convert.FromBase64String(result)));
        }

        /// <summary>
        /// Starts a search for one centre, over a number of months, with an HbA1c threshold. It
        /// returns only the operation outcome, and progress is read separately through GetStato.
        /// </summary>
        internal static EsitoOperazione StartRicerca(int idCentro, int mesi, double hba1cThreshold)
        {
            string result;
            if (Local)
            {
                // If the Tipodb key is missing or not numeric, TryParse leaves tipoDb at 0 and the
                // ServerManager is built with that value.
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out int tipoDb);

                ServerManager.ServerManager sm = new ServerManager.ServerManager(ConnectionString, tipoDb, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                result = sm.StartRicercaLocal(idCentro, mesi, hba1cThreshold);
            }
            else
            {
                // The property names come from the argument names. For example, (5, 12, 7.5)
                // becomes {"idCentro":5,"mesi":12,"hba1cThreshold":7.5}, so renaming a parameter
                // changes the JSON that is sent.
                string json = JsonConvert.SerializeObject(JObject.FromObject(new
                {
                    idCentro,
                    mesi,
                    hba1cThreshold
                }), Formatting.None);
                var json64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
                var jsonLambda = JObject.FromObject(new { Instance.INSTANCEID, Metodo = "StartRicerca", Parametri = json64 });
                result = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", jsonLambda, false, "POST");
            }

            return JsonConvert.DeserializeObject<EsitoOperazione>(Encoding.UTF8.GetString(Convert.FromBase64String(result)));
        }

        /// <summary>
        /// Reads the current state of the running search, with the same local/remote split and
        /// decoding as the other calls.
        /// </summary>
        internal static Stato GetStato()
        {
            string result;
            if (Local)
            {
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out int tipoDb);

                ServerManager.ServerManager sm = new ServerManager.ServerManager(ConnectionString, tipoDb, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                // The local call takes an empty string where the remote call sends the "NULLA"
                // placeholder.
                result = sm.GetStato(string.Empty);
            }
            else
            {
                string json = JsonConvert.SerializeObject("NULLA", Formatting.None);
                var json64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
                var jsonLambda = JObject.FromObject(new { Instance.INSTANCEID, Metodo = "GetStato", Parametri = json64 });
                result = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", jsonLambda, false, "POST");
            }

            return JsonConvert.DeserializeObject<Stato>(Encoding.UTF8.GetString(Convert.FromBase64String(result)));
        }

        /// <summary>
        /// Requests that the running search stop and returns the outcome.
        /// </summary>
        internal static EsitoOperazione StopRicerca()
        {
            string result;
            if (Local)
            {
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out int tipoDb);

                ServerManager.ServerManager sm = new ServerManager.ServerManager(ConnectionString, tipoDb, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                result = sm.Stop(string.Empty);
            }
            else
            {
                string json = JsonConvert.SerializeObject("NULLA", Formatting.None);
                var json64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
                // The remote method is named "Stop", not after this wrapper.
                var jsonLambda = JObject.FromObject(new { Instance.INSTANCEID, Metodo = "Stop", Parametri = json64 });
                result = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", jsonLambda, false, "POST");
            }

            return JsonConvert.DeserializeObject<EsitoOperazione>(Encoding.UTF8.GetString(Convert.FromBase64String(result)));
        }

        /// <summary>
        /// Applies a tag to the listed ids on behalf of a login and a centre.
        /// </summary>
        internal static EsitoOperazione ApplicaTag(List<int> lista, int idLogin, int idCentro)
        {
            string result;
            if (Local)
            {
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out int tipoDb);

                ServerManager.ServerManager sm = new ServerManager.ServerManager(ConnectionString, tipoDb, AppDomain.CurrentDomain.BaseDirectory, "LOCAL");
                result = sm.ApplicaTagLocal(lista, idLogin, idCentro);
            }
            else
            {
                // The list is serialized as a JSON array, for example lista [3, 8] gives
                // {"lista":[3,8],"idLogin":…,"idCentro":…}.
                string json = JsonConvert.SerializeObject(JObject.FromObject(new
                {
                    lista,
                    idLogin,
                    idCentro
                }), Formatting.None);
                var json64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
                var jsonLambda = JObject.FromObject(new { Instance.INSTANCEID, Metodo = "ApplicaTag", Parametri = json64 });
                result = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", jsonLambda, false, "POST");
            }

            return JsonConvert.DeserializeObject<EsitoOperazione>(Encoding.UTF8.GetString(Convert.FromBase64String(result)));
        }

        /// <summary>
        /// Builds the workbook only after the user picks a path. Cancelling the dialog returns
        /// without writing anything.
        /// </summary>
        internal static void EsportaExcel(List<AnagraficaOneClick> lista, string basalBolus, string basalOralTherapy, string soloTerapiaOrale, double avgEta, double avgHbA1c, double avgBMI, int tipoTerapiaSelezionata, bool includiIdAna)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog() { Filter = "Excel (*.xlsx)|*.xlsx|All files (*.*)|*.*", DefaultExt = "xlsx", InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) };
            // The therapy type picks the name tag: 1 gives BB, 2 gives BOT, 3 gives OT and any
            // other value gives All, for example "OneClick - BOT - dd-MM-yyyy".
            saveFileDialog.FileName = string.Format("OneClick - {0} - {1}", tipoTerapiaSelezionata == 1 ? "BB" : tipoTerapiaSelezionata == 2 ? "BOT" : tipoTerapiaSelezionata == 3 ? "OT" : "All", DateTime.Now.ToString("dd-MM-yyyy"));
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            // The package is disposed at the end of this block, after SaveAs.
            using (ExcelPackage pack = new ExcelPackage())
            {
                ExcelWorksheet ws = pack.Workbook.Worksheets.Add("Lista Pazienti");
                // Row 1 holds the headers for columns A to AD. The IdAna header is left blank when
                // ids are excluded.
                ws.Cells["A1"].Value = includiIdAna ? "IdAna" : string.Empty;
                ws.Cells["B1"].Value = "Sesso";
                ws.Cells["C1"].Value = "Data di nascita";
                ws.Cells["D1"].Value = "BMI";
                ws.Cells["E1"].Value = "HbA1c (%)";
                ws.Cells["F1"].Value = "Terapia";
                ws.Cells["G1"].Value = "Unità totale basale";
                ws.Cells["H1"].Value = "Insulina rapida";
                ws.Cells["I1"].Value = "Anni di diabete";
                ws.Cells["J1"].Value = "Fumatore";
                ws.Cells["K1"].Value = "Ipertensione";
                ws.Cells["L1"].Value = "PAS/PAD (mmHg)";
                ws.Cells["M1"].Value = "PAS/PAD (data)";
                ws.Cells["N1"].Value = "Dislipidemia";
                ws.Cells["O1"].Value = "Colesterolo Totale (mg/dl)";
                ws.Cells["P1"].Value = "Colesterolo Totale (data)";
                ws.Cells["Q1"].Value = "Colesterolo HDL (mg/dl)";
                ws.Cells["R1"].Value = "Colesterolo HDL (data)";
                ws.Cells["S1"].Value = "Colesterolo LDL (mg/dl)";
                ws.Cells["T1"].Value = "Colesterolo LDL (data)";
                ws.Cells["U1"].Value = "Colesterolo LDL (calc) (mg/dl)";
                ws.Cells["V1"].Value = "Colesterolo LDL (calc) (data)";
                ws.Cells["W1"].Value = "Trigliceridi (mg/dl)";
                ws.Cells["X1"].Value = "Trigliceridi (data)";
                ws.Cells["Y1"].Value = "Creatinina (mg/dl)";
                ws.Cells["Z1"].Value = "Creatinina (data)";
                ws.Cells["AA1"].Value = "eGFR (CKD-EPI) (ml/min/1.73m2)";
                ws.Cells["AB1"].Value = "eGFR (CKD-EPI) (data)";
                ws.Cells["AC1"].Value = "ASCVD";
                ws.Cells["AD1"].Value = "Eventi Cardio-Cerebro vascolari";

                // Patient i is written to row i+2 because row 1 holds the headers, so the first
                // patient lands on row 2.
                for (var i = 0; i < lista.Count; i++)
                {
                    ws.Cells["A" + (i + 2).ToString()].Value = includiIdAna ? lista[i].IdAna.ToString() : string.Empty;
                    ws.Cells["B" + (i + 2).ToString()].Value = lista[i].Sesso;
                    // Rounds the birth month down to the first month of its quarter. For example,
                    // May gives 5 - (4 % 3) = 4, January gives 1 and December gives 12 - (11 % 3)
                    // = 10. DDN must have a value here.
                    int mm = lista[i].DDN.Value.Month - ((lista[i].DDN.Value.Month - 1) % 3);
                    // Produces text such as "01/4/1960", with the month not zero-padded, instead
                    // of a date value.
                    ws.Cells["C" + (i + 2).ToString()].Value = string.Format("01/{0}/{1}", mm, lista[i].DDN.Value.Year);
                    // BMI and HbA1c are stored as text with one decimal, formatted with the
                    // current culture, not as numbers.
                    ws.Cells["D" + (i + 2).ToString()].Value = lista[i].BMI.ToString("F1");
                    ws.Cells["E" + (i + 2).ToString()].Value = lista[i].HbA1c.ToString("F1");
                    // Writes one therapy per line. This relies on the text wrapping set on column
                    // 6 below.
                    ws.Cells["F" + (i + 2).ToString()].Value = string.Join("\r\n", lista[i].ListaTerapie.ToArray());
                    ws.Cells["G" + (i + 2).ToString()].Value = lista[i].UnitaTotaleBasale;
                    // Starts the cell empty so each meal with a positive dose can append its own
                    // line. Zero or negative doses are left out.
                    ws.Cells["H" + (i + 2).ToString()].Value = "";
                    if (lista[i].Colazione > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "Colazione: " + lista[i].Colazione.ToString() + Environment.NewLine;
                    if (lista[i].Spuntino > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "Spuntino: " + lista[i].Spuntino.ToString() + Environment.NewLine;
                    if (lista[i].Pranzo > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "Pranzo: " + lista[i].Pranzo.ToString() + Environment.NewLine;
                    if (lista[i].Merenda > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "Merenda: " + lista[i].Merenda.ToString() + Environment.NewLine;
                    if (lista[i].Cena > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "Cena: " + lista[i].Cena.ToString() + Environment.NewLine;
                    if (lista[i].BedTime > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "BedTime: " + lista[i].BedTime.ToString() + Environment.NewLine;
                    // For example, Colazione 4, Cena 6 and Totale 10 give "Colazione: 4", "Cena:
                    // 6", a dashed line and then "Totale: 10".
                    if (lista[i].Totale > 0)
                        ws.Cells["H" + (i + 2).ToString()].Value += "-------------\r\n" +
                            "Totale: " + lista[i].Totale.ToString();
                    // The remaining columns pair each value's description with its tooltip text,
                    // which goes in the "(data)" column that follows it.
                    ws.Cells["I" + (i + 2).ToString()].Value = lista[i].AnniDiabeteDescrizione;
                    ws.Cells["J" + (i + 2).ToString()].Value = lista[i].FumatoreDescrizione;
                    ws.Cells["K" + (i + 2).ToString()].Value = lista[i].IpertensioneDescrizione;
                    ws.Cells["L" + (i + 2).ToString()].Value = lista[i].PASPADDescrizione;
                    ws.Cells["M" + (i + 2).ToString()].Value = lista[i].PASPADTooltip;
                    ws.Cells["N" + (i + 2).ToString()].Value = lista[i].DislipidemiaDescrizione;
                    ws.Cells["O" + (i + 2).ToString()].Value = lista[i].ColesteroloTotaleDescrizione;
                    ws.Cells["P" + (i + 2).ToString()].Value = lista[i].ColesteroloTotaleTooltip;
                    ws.Cells["Q" + (i + 2).ToString()].Value = lista[i].ColesteroloHDLDescrizione;
                    ws.Cells["R" + (i + 2).ToString()].Value = lista[i].ColesteroloHDLTooltip;
                    ws.Cells["S" + (i + 2).ToString()].Value = lista[i].ColesteroloLDLDescrizione;
                    ws.Cells["T" + (i + 2).ToString()].Value = lista[i].ColesteroloLDLTooltip;
                    ws.Cells["U" + (i + 2).ToString()].Value = lista[i].ColesteroloLDLCalcDescrizione;
                    ws.Cells["V" + (i + 2).ToString()].Value = lista[i].ColesteroloLDLCalcTooltip;
                    ws.Cells["W" + (i + 2).ToString()].Value = lista[i].TrigliceridiDescrizione;
                    ws.Cells["X" + (i + 2).ToString()].Value = lista[i].TrigliceridiTooltip;
                    ws.Cells["Y" + (i + 2).ToString()].Value = lista[i].CreatininaDescrizione;
                    ws.Cells["Z" + (i + 2).ToString()].Value = lista[i].CreatininaTooltip;
                    ws.Cells["AA" + (i + 2).ToString()].Value = lista[i].eGFR_CKDEPIDescrizione;
                    ws.Cells["AB" + (i + 2).ToString()].Value = lista[i].eGFR_CKDEPITooltip;
                    ws.Cells["AC" + (i + 2).ToString()].Value = lista[i].ASCVDDescrizione;
                    ws.Cells["AD" + (i + 2).ToString()].Value = lista[i].EventiDescrizione;
                }
                // Styling runs after all data is written, so that AutoFitColumns measures the real
                // contents, with a minimum width of 16.
                ws.Cells.Style.Font.SetFromFont(new System.Drawing.Font("Calibri", 12));
                ws.Cells.AutoFitColumns(16);
                ws.Cells.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                ws.Cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                // Column 6 (Terapia) and column 8 (Insulina rapida) hold multi-line text and need
                // wrapping to show every line.
                ws.Column(6).Style.WrapText = true;
                ws.Column(6).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                ws.Column(8).Style.WrapText = true;
                // The header row gets a bold font and a solid light-grey fill.
                using (var range = ws.Cells["A1:AD1"])
                {
                    range.Style.Font.Bold = true;
                    range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    range.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    range.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
                }
                // Hides the IdAna column entirely when ids are not included, on top of the values
                // in it being blank.
                if (!includiIdAna)
                {
                    ws.Column(1).Hidden = true;
                }

                // The second sheet lists labels in column A and values in column B. The three
                // therapy figures are written as given, and the averages are written with one
                // decimal.
                ws = pack.Workbook.Worksheets.Add("Statistiche");
                ws.Cells["A1"].Value = "Basal Bolus: ";
                ws.Cells["A2"].Value = "Basal Oral Therapy: ";
                ws.Cells["A3"].Value = "Oral Therapy: ";
                ws.Cells["A4"].Value = "Età Media: ";
                ws.Cells["A5"].Value = "HbA1c: ";
                ws.Cells["A6"].Value = "BMI: ";
                ws.Cells["B1"].Value = basalBolus;
                ws.Cells["B2"].Value = basalOralTherapy;
                ws.Cells["B3"].Value = soloTerapiaOrale;
                ws.Cells["B4"].Value = avgEta.ToString("F1");
                ws.Cells["B5"].Value = avgHbA1c.ToString("F1");
                ws.Cells["B6"].Value = avgBMI.ToString("F1");
                ws.Cells.Style.Font.SetFromFont(new System.Drawing.Font("Calibri", 12));
                ws.Cells.AutoFitColumns(16);
                ws.Column(1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                ws.Column(2).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                ws.Column(2).Style.Font.Bold = true;

                // Saves the workbook to the chosen path, then offers to open it. Process.Start
                // opens the file with the program associated with .xlsx.
                var excelFile = new FileInfo(saveFileDialog.FileName);
                pack.SaveAs(excelFile);
                if (System.Windows.Forms.MessageBox.Show("File Excel esportato.\r\nSi desidera aprire il file?", Instance.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);
                }
            }
        }

        #endregion
    }
}
