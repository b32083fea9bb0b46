/*
 * Routes every extraction request to one of two places: an in-process ManagerServer when the
 * inherited Local flag is set, or the DLLExecutor service through CallService otherwise. In remote
 * mode, InizializzaIstanza must run first. It checks for the plug-in, uploads it if absent and
 * loads it, then stores the returned instance id in Instances.Instance and in the configuration,
 * and later remote calls send that id. StopEstrazioneLANLETRA unloads the instance again. Request
 * and reply payloads are JSON strings turned into UTF-8 bytes and then Base64 in both modes, while
 * STATOPROGRESSO is kept in memory and in the configuration as 0 after loading and 1 after a
 * start.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Status = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses.Status;
using ConfigurationSettings = SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Has only static members and no fields of its own, so all shared state lives in
    /// Instances.Instance and the configuration store written through ConfigurationSettings.
    /// </summary>
    public class LANLETRAEstrattoreDataAccess : LocalDataAccess
    {
        #region Plugin Methods
        /// <summary>
        /// Takes the plug-in through check, optional upload and load, and on a failed step returns
        /// without throwing and without touching INSTANCEID. Example: a check reply of "1" skips
        /// the upload and loads directly, while "0" followed by an upload reply of "1" also reaches
        /// the load.
        /// </summary>
        internal static void InizializzaIstanza()
        {
            //INIZIALIZZO OGGETTO PLUGIN PROCESS POTENZIALMENTE COMMENTATO E'IL PRODOTTO ESTERNO CHE SI FA CARICARE IN RUNTIME
            string progid = ConfigurationManager.AppSettings["ProgId"];
            string versione = ConfigurationManager.AppSettings["ProgVersion"];
            string filename = ConfigurationManager.AppSettings["DLLName"];
            string lockid = ConfigurationManager.AppSettings["LockID"];
            string typename = ConfigurationManager.AppSettings["TypeName"];
            JObject par = JObject.FromObject(new {progid = progid, versione = versione, filename = filename, lockid = lockid });
            // The check sends progid, versione, filename and lockid; typename is sent only with
            // the later load command.
            string response = CallService<JObject, string>("DLLExecutor", "InviaComandoCHK_PLUGIN", par);
            string response2 = "0";
            // Any check reply other than "0" or "1", including null or an empty string, ends the
            // method silently.
            if (response != "0" && response != "1")
            {
                return;
            }

            if (response == "0") //non presente in locale
            {
                // The base directory is given a trailing backslash so that the package name can be
                // appended directly.
                string currpath = AppDomain.CurrentDomain.BaseDirectory; if (!currpath.EndsWith("\\")) currpath += "\\";
                // The whole package is read into memory and sent as one Base64 string; if
                // packupdate.zip is missing, File.ReadAllBytes throws and the exception reaches
                // the caller.
                string fileb64 = Convert.ToBase64String(File.ReadAllBytes(currpath + "packupdate.zip"));
                JObject par2 = JObject.FromObject(new { progid = progid, versione = versione, filename = filename, fileb64 = fileb64 });
                // Only an upload reply of "1" lets the method continue to the load step.
                response2 = CallService<JObject, string>("DLLExecutor", "InviaComandoUPDATE_PLUGIN", par2);
                if (response2 != "1")
                {
                    return;
                }
            }

            // response2 starts at "0", so this holds through the first operand when no upload was
            // needed and through the second after a successful upload.
            if (response == "1" || response2 == "1")
            {
                par = JObject.FromObject(new { progid = progid, versione = versione, filename = filename, lockid = lockid, typename = typename });
                string id = CallService<JObject, string>("DLLExecutor", "InviaComandoLOAD_DLL", par);
                // An empty or null id leaves the previous INSTANCEID and STATOPROGRESSO untouched.
                if (!string.IsNullOrEmpty(id))
                {
                    // A new ConfigurationSettings is opened here so that the new id and the reset
                    // progress survive in the configuration as well as in memory.
                    ConfigurationSettings _configurationSettings = new ConfigurationSettings();                    
                    _configurationSettings.openConfiguration();
                    Instances.Instance.unloaded = false;
                    Instances.Instance.INSTANCEID = id;
                    Instances.Instance.STATOPROGRESSO = 0;
                    // Writes each key and then calls SaveConfiguration; the writes are not
                    // persisted before that save.
                    _configurationSettings.writeCustomKey("INSTANCEID", "INSTANCEID", Instances.Instance.INSTANCEID);
                    _configurationSettings.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
                    _configurationSettings.SaveConfiguration();
                }
            }
        }

        /// <summary>
        /// Returns the protocol list, decoded from the Base64 UTF-8 JSON reply in both modes.
        /// </summary>
        internal static IEnumerable<CodificaAnagrafica> GetProtocolli()
        {
            // The remote and local calls both receive the same fixed literal, Base64-encoded, as
            // the parameter token.
            string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes("NULLA"));
            if (Local)
            {
                int tipodb = 0;
                // If Tipodb is missing or not numeric, TryParse leaves tipodb at 0.
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);
                // Builds a fresh ManagerServer on every call from the inherited ConnectionString,
                // passing two empty strings as its last arguments.
                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                string response = server.GetProtocolli(token_input);
                // Reverses the wire encoding by decoding Base64, reading the bytes as UTF-8 and
                // then deserializing the JSON.
                return JsonConvert.DeserializeObject<IEnumerable<CodificaAnagrafica>>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
            else
            {
                JObject par = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "GetProtocolli",
                    parameters = token_input
                });

                // ExecuteMethod sends the loaded instance id and the method name, so this remote
                // call depends on an earlier successful InizializzaIstanza.
                string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par);
                return JsonConvert.DeserializeObject<IEnumerable<CodificaAnagrafica>>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
        }

        /// <summary>
        /// Sends the center id as JSON {"centerid": n} and returns the decoded survey.
        /// </summary>
        internal static LANLETRASurvay GetQuestionarioLANLETRA(int centerId)
        {
            string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { centerid = centerId }));
            string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));
            // par is built before the mode is chosen, and only the remote branch sends it.
            JObject par = JObject.FromObject(new
            {
                instanceid = Instances.Instance.INSTANCEID,
                name = "GetQuestionarioLANLETRA",
                parameters = token_input
            });

            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);
                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                string response = server.GetQuestionarioLANLETRA(token_input);
                return JsonConvert.DeserializeObject<LANLETRASurvay>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
            else
            {
                string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par);
                return JsonConvert.DeserializeObject<LANLETRASurvay>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
        }

        /// <summary>
        /// Sends the survey and returns the survey object decoded from the reply.
        /// </summary>
        internal static LANLETRASurvay SetQuestionarioLANLETRA(LANLETRASurvay survay)
        {
            // Stamps the logged user's login id onto the caller's survey object before serializing
            // it, so the caller sees the change; a null LoggedUser throws NullReferenceException
            // here.
            survay.IdLoginInput = Instances.Instance.LoggedUser.IdLogin;
            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);

                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                // The survey is sent wrapped under the JSON key "survay".
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { survay = survay }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));

                JObject par = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "SetCodiceLANLETRA",
                    parameters = token_input
                });

                // Locally, only token_input reaches the server method.
                string response = server.SetQuestionarioLANLETRA(token_input);
                return JsonConvert.DeserializeObject<LANLETRASurvay>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }

            else
            {
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { survay = survay }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));

                JObject par2 = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "SetQuestionarioLANLETRA",
                    parameters = token_input
                });

                // The remote call names SetQuestionarioLANLETRA as the method to run.
                string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par2);
                return JsonConvert.DeserializeObject<LANLETRASurvay>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
        }

        /// <summary>
        /// Sends the center id and the code under the JSON keys centerid and amdcode, and returns
        /// the integer the server replies with.
        /// </summary>
        internal static int SetCodiceLANLETRA(int centerId, string lanletraCode)
        {
            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);

                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                // Example: center 12 with code "X1" becomes {"centerid":12,"amdcode":"X1"} before
                // it is encoded to UTF-8 and Base64.
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { centerid = centerId, amdcode = lanletraCode }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));

                JObject par = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "SetCodiceLANLETRA",
                    parameters = token_input
                });

                string response = server.SetCodiceLANLETRA(token_input);
                // The decoded reply must be JSON for an integer, or JsonConvert throws.
                return JsonConvert.DeserializeObject<int>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }

            else
            {
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { centerid = centerId, amdcode = lanletraCode }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));

                JObject par2 = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "SetCodiceLANLETRA",
                    parameters = token_input
                });

                string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par2);
                return JsonConvert.DeserializeObject<int>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
        }

        /// <summary>
        /// Returns the code stored for the center, decoded from a JSON string reply.
        /// </summary>
        internal static string GetCodiceLANLETRA(int centerId)
        {
            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);

                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { centerid = centerId }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));

                JObject par = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "GetCodiceLANLETRA",
                    parameters = token_input
                });

                string response = server.GetCodiceLANLETRA(token_input);
                // A JSON null reply decodes to a null string.
                return JsonConvert.DeserializeObject<string>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }

            else
            {
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { centerid = centerId }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));

                JObject par2 = JObject.FromObject(new
                {
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "GetCodiceLANLETRA",
                    parameters = token_input
                });

                string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par2);
                return JsonConvert.DeserializeObject<string>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
            }
        }

        /// <summary>
        /// Writes the extraction result to completeFilePath. Failures are reported through message
        /// boxes, not exceptions, except for a KO status in local mode.
        /// </summary>
        internal static void GetFileLANLETRA(int centerId, string completeFilePath)
        {
            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);
                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");

                // The local server returns a ServiceResult whose Result is the path of a produced
                // file.
                ServiceResult<string> fileLANLETRA = server.GetFileLANLETRA(centerId);
                // A missing source file clears the cursor override so the message box is not shown
                // under a busy cursor, then returns without throwing.
                if (!File.Exists(fileLANLETRA.Result))
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageBoxEx.Show("Si è verificato un errore. Codice Errore: 202020. La preghiamo di prendere contatto con l'assistenza Exemplia al numero 000 0000000 o all'indirizzo mail assistenza@exemplia.example", "Errore durante l'estrazione", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    return;
                }

                // The old destination is deleted first because File.Copy without the overwrite
                // flag throws when the target exists.
                if (File.Exists(completeFilePath))
                {
                    File.Delete(completeFilePath);
                }

                try
                {
                    // Copy failures such as a bad path or denied access are shown to the user and
                    // end the method.
                    File.Copy(fileLANLETRA.Result, completeFilePath);
                }
                catch (Exception ex)
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageBoxEx.Show(ex.Message + "\r\nLa preghiamo di prendere contatto con l'assistenza Exemplia al numero 000 0000000 o all'indirizzo mail assistenza@exemplia.example", "Errore durante l'estrazione", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    return;
                }

                // The status is checked only after the copy, so on KO the copied file stays in
                // place and the exception still propagates.
                if (fileLANLETRA.Status == Status.KO)
                {
                    throw new ThrownException(fileLANLETRA.StatusMessage, new Exception(), new { Manager = "ManagerLANLETRAEstrattore", Method = "GetFile" });
                }
            }

            else
            {
                try
                {
                    // Downloads over a plain HTTP GET outside CallService, addressing the file by
                    // ServiceAddress and the current INSTANCEID.
                    HttpWebRequest http = (HttpWebRequest)WebRequest.Create(Instances.Instance.ServiceAddress + "/DLLExecutor/GetFile/" + Instances.Instance.INSTANCEID);
                    http.Method = "GET";
                    // The bearer header is added only when VersioneOAuth is set; it uses the
                    // logged user's current access token.
                    if (Instances.Instance.VersioneOAuth) { http.Headers["Authorization"] = "Bearer " + Instances.Instance.LoggedUser.OAuth.access_token; }

                    // GetResponse throws WebException for a non-success status, which the outer
                    // catch turns into a message box.
                    HttpWebResponse response = (HttpWebResponse)http.GetResponse();
                    Stream source = response.GetResponseStream();
                    // ContentLength is -1 when the server sends no length, and the size check
                    // below then takes its small-file branch.
                    long totalsize = response.ContentLength;
                    // Copies in 1 MiB chunks, reusing one buffer.
                    int bufferSize = 1024 * 1024;
                    byte[] buffer = new byte[bufferSize];
                    int bytesRead = 0;

                    FileStream SaveFileStream = File.Create(completeFilePath);
                    bool fileCorrotto = false;
                    // The first read is outside the loop so that the do-while can write the chunk
                    // and then read the next one.
                    try
                    {
                        bytesRead = source.Read(buffer, 0, bufferSize);
                    }
                    catch (IOException)
                    {
                        fileCorrotto = true;
                    }
                    do
                    {
                        // Each pass writes the last chunk that was read; when the first read
                        // returned 0 or failed, this writes nothing.
                        SaveFileStream.Write(buffer, 0, bytesRead);
                        // An IOException on a read stops the copy, and the bytes already written
                        // stay in the file.
                        if (fileCorrotto) break;
                        try
                        {
                            bytesRead = source.Read(buffer, 0, bufferSize);
                        }
                        catch (IOException)
                        {
                            fileCorrotto = true;
                        }
                    } while (bytesRead != 0 && !fileCorrotto);

                    // The stream is closed before FileInfo reads the length, so the length
                    // includes every written byte.
                    SaveFileStream.Close();
                    System.IO.FileInfo Finfo = new FileInfo(completeFilePath);
                    // For a length above 100 bytes, the saved size must match ContentLength.
                    // Example: 5,000,000 expected and 4,000,000 saved shows the error and deletes
                    // the file.
                    if (totalsize > 100)
                    {
                        if (Finfo.Length != totalsize)
                        {
                            MessageBoxEx.Show("ERRORE NEL DOWNLOAD DEL FILE, RIPROVARE L'ESPORTAZIONE SUL PROPRIO PC", "ERRORE");
                            File.Delete(completeFilePath);
                        }
                    }
                    else
                    {
                        // Otherwise, the first 512 bytes are read as UTF-8 text and split on '|'.
                        byte[] buff = new byte[512];
                        using (var x = new System.IO.FileStream(completeFilePath, FileMode.Open, FileAccess.Read))
                        {
                            x.Read(buff, 0, buff.Length);
                            x.Close();
                        }
                        string[] fileinfo = System.Text.Encoding.UTF8.GetString(buff).Split('|');
                        // At least six fields are required, and the sixth, trimmed, must equal the
                        // file length in bytes. For an 80-byte file the sixth field must read
                        // "80"; in this branch a mismatch shows a message but keeps the file.
                        if (fileinfo.Length > 5)
                        {
                            if (fileinfo[5].Trim() != Finfo.Length.ToString())
                            {
                                MessageBoxEx.Show("ERRORE NEL DOWNLOAD DEL FILE, RIPROVARE L'ESPORTAZIONE SUL PROPRIO PC", "ERRORE");
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("ERRORE NEL DOWNLOAD DEL FILE, RIPROVARE L'ESPORTAZIONE SUL PROPRIO PC", "ERRORE");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the remote download, including creating the destination file,
                    // clears the cursor override and shows the message without rethrowing.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageBoxEx.Show(ex.Message + "\r\nLa preghiamo di prendere contatto con l'assistenza Exemplia al numero 000 0000000 o all'indirizzo mail assistenza@exemplia.example", "Errore durante l'estrazione", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Returns the extraction state.
        /// </summary>
        internal static StatoEstrazione GetStatoEstrazioneLANLETRA(int centerId)
        {
            if (Local)
            {
                int tipodb = 0;
                StatoEstrazione status = new StatoEstrazione();
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);

                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                // The local call passes an empty string, so centerId is not sent in this mode.
                string response = server.GetStatoEstrazioneLANLETRA("");
                // Only stato, Eccezione and statoProgresso are copied into a new StatoEstrazione;
                // its other fields keep their defaults.
                StatoEstrazione st=  JsonConvert.DeserializeObject<StatoEstrazione>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
                status.stato=st.stato ;
                status.Eccezione=st.Eccezione ;
                status.statoProgresso=st.statoProgresso;

                return status;
            }

            else
            {
                // The remote call sends the same fixed Base64 literal as GetProtocolli, with the
                // center id at the top level of the request.
                string parameters = Convert.ToBase64String(Encoding.UTF8.GetBytes("NULLA"));
                
                JObject par = JObject.FromObject(new
                {
                    centerid = centerId,
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "GetStatoEstrazioneLANLETRA",
                    parameters = parameters
                });

                try
                {
                    string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par);
                    return JsonConvert.DeserializeObject<StatoEstrazione>(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
                }
                catch
                {
                    return new StatoEstrazione {stato=0,Eccezione="" };
                }
            }
        }

        /// <summary>
        /// Starts an extraction for the date range, center and protocol, sending the optional
        /// datacovid as JSON null when it has no value, and records STATOPROGRESSO as 1.
        /// </summary>
        internal static StatoEstrazione StartEstrazioneLANLETRA(DateTime startDate, DateTime endDate, int centerId, int protocolId, DateTime? datacovid)
        {
            StatoEstrazione stato = new StatoEstrazione();
            stato.stato = 0;
            // The configuration is opened before the branch because both modes write progress keys
            // to it.
            ConfigurationSettings _configurationSettings = new ConfigurationSettings();                    
            _configurationSettings.openConfiguration();
                    
          
            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);

                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { startDate = startDate, endDate = endDate, centerId = centerId, protocolId = protocolId, datacovid=datacovid }));
                    
                byte[] B = Encoding.UTF8.GetBytes(json_input);
                // The reply is expected to be a numeric string; Convert.ToInt32 below throws
                // FormatException on anything else.
                string response = server.StartEstrazioneLANLETRA(Convert.ToBase64String(B));

                // In local mode no plug-in instance is loaded, so INSTANCEID stays empty; the reply
                // ("1" started, "0" not) is only the numeric state.
                Instances.Instance.INSTANCEID = string.Empty;
                Instances.Instance.STATOPROGRESSO = 1;
                // Both keys are written and saved so that the configuration matches the in-memory
                // Instances.Instance values.
                _configurationSettings.writeCustomKey("INSTANCEID", "INSTANCEID", Instances.Instance.INSTANCEID);
                _configurationSettings.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "1");
                _configurationSettings.SaveConfiguration();

                return new StatoEstrazione() { stato = Convert.ToInt32(response), Eccezione = "Errore nell'annullare l'estrazione",InstanceID="" };
            }

            else
            {
                string json_input = JsonConvert.SerializeObject(JObject.FromObject(new { startDate = startDate, endDate = endDate, centerId = centerId, protocolId = protocolId, datacovid=datacovid }));
                string token_input = Convert.ToBase64String(Encoding.UTF8.GetBytes(json_input));
                // The center id is sent at the top level and also inside the encoded parameters.
                JObject par = JObject.FromObject(new
                {
                    centerid = centerId,
                    instanceid = Instances.Instance.INSTANCEID,
                    name = "StartEstrazioneLANLETRA",
                    parameters = token_input
                });

                string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par);
                stato.stato = Convert.ToInt32(response);
                // In remote mode INSTANCEID is kept, because later status, download and stop calls
                // need it; only the progress key is updated.
                Instances.Instance.STATOPROGRESSO = 1;
                _configurationSettings.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "1");
                _configurationSettings.SaveConfiguration();
                return stato;
            }
        }

        /// <summary>
        /// Stops the running extraction and returns its numeric reply in stato.
        /// </summary>
        internal static StatoEstrazione StopEstrazioneLANLETRA(int centerId)
        {
            StatoEstrazione stato = new StatoEstrazione();
            if (Local)
            {
                int tipodb = 0;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipodb);
                
                ManagerServer server = new ManagerServer(ConnectionString, tipodb, "", "");
                
                // Locally, the server receives an empty string, and nothing is unloaded.
                string respones = server.StopEstrazioneLANLETRA("");
                stato.stato = Convert.ToInt32(respones);
                return stato;
            }
            string parameters = Convert.ToBase64String(Encoding.UTF8.GetBytes("NULLA"));
            JObject par = JObject.FromObject(new
            {
                centerid = centerId,
                instanceid = Instances.Instance.INSTANCEID,
                name = "StopEstrazioneLANLETRA",
                parameters = parameters
            });

            // The stop command goes out before UnloadDLL because it addresses the instance that
            // the unload then releases.
            string response = CallService<JObject, string>("DLLExecutor", "ExecuteMethod", par);
            stato.stato = Convert.ToInt32(response);
            

            UnloadDLL();
            // Marks the instance as unloaded, the counterpart of InizializzaIstanza setting
            // unloaded to false.
            Instances.Instance.unloaded = true;
            return stato;
        }

        /// <summary>
        /// Releases the loaded plug-in instance by id and returns the service reply as is.
        /// </summary>
        internal static string UnloadDLL()
        {
            // Local mode loads no plug-in, so it returns an empty string without a call.
            if (Local) { return "";}
        
            JObject par = JObject.FromObject(new { instanceid = Instances.Instance.INSTANCEID });
            return CallService<JObject, string>("DLLExecutor", "UnloadDLL", par);
        }
        #endregion
   

        /// <summary>
        /// Reports whether the DLLExecutor service answers; local mode always reports 1 without
        /// contacting anything.
        /// </summary>
        internal static int CheckServizio()
        {           
            if (Local) { return 1; }
            // Remote mode issues a GET to CheckServizio and returns the integer the service sends
            // back.
            return CallService<int>("DLLExecutor", "CheckServizio", true, "GET");            
        }
    }
}
