/*
 * Starts the desktop client and prepares the shared state in Instances.Instance that the rest of
 * the application reads. OnStartup runs a fixed sequence: it loads settings, resolves the
 * connection from the per-user registry or falls back to a local database, and registers global
 * exception handlers. It then builds the service client, loads lookup lists from the server and
 * reads the local instance state. Last, it decodes an optional Base64 JSON argument that logs the
 * user in when another program launches this one. Connection values travel through the in-memory
 * ConfigurationManager.AppSettings collection, which later steps read back by key.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;
using System.Windows.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using ConfigurationSettings = SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Logica di interazione per App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // ApplicationSettings.ReadSettings must run before LoadConnectionInfo, because
            // LoadConnectionInfo uses ApplicationSettings.Instance.Server to choose the service
            // address key.
            base.OnStartup(e);
            ApplicationSettings.ReadSettings();
            // Overrides the default for every DependencyObject type so tooltips stay open for
            // Int32.MaxValue milliseconds instead of closing after the usual timeout.
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));

            // Runs before the global handlers are registered, so it relies on its own try/catch
            // for failures while contacting the service.
            LoadConnectionInfo();

            //  Configuro la gestione delle eccezioni, di default tutte le eccezioni
            //  non gestite verranno ascoltate da questi handler
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;

            // If the configured server name is not an AppSettings key, the first key starting with
            // "ServiceAddress" is used instead; this repeats the same fallback from
            // LoadConnectionInfo for the local path, where it was skipped.
            if (ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server] == null)
            {
                ApplicationSettings.Instance.Server = ConfigurationManager.AppSettings.AllKeys.FirstOrDefault(x => x.StartsWith("ServiceAddress"));
            }

            Instances.Instance.ServiceAddress = ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server];
            // Caps patient search results at 10000 for every search that reads this shared value.
            Instances.Instance.RisultatiMassimiRicercaPaziente = 10000;
            Instances.Instance.ContentNavigator = new Navigator();
            Instances.Instance.RestManagerNoAuth = RestManager.RestManagerWithoutCredentials(Instances.Instance.ServiceAddress);
            // Wires the "send error report" action of the shared message box to
            // MessageBoxEx_OnSendError, which uploads the exception and an optional screenshot.
            MessageBoxEx.OnSendError += new OnSendErrorEventHandler(MessageBoxEx_OnSendError);

            //  Imposto la lingua internazionale a quella di sistema
            SetLanguage();

            //  Inizializzo le liste caricate dal server da utilizzare nei vari controlli
            InitCentri();
            // These calls run in sequence and each catches its own exceptions, so a server failure
            // in one does not stop the others or the rest of startup.
            InitEntiSanitari();
            InitServerSettings();

            //  Leggo dalla configurazione locale l'istanza e lo stato di avanzamento
            ConfigurationSettings conf = new ConfigurationSettings();
            conf.openConfiguration();
            // Missing keys fall back to the given defaults: an empty instance id and progress
            // state "0".
            Instances.Instance.INSTANCEID = conf.readCustomKey("INSTANCEID", "INSTANCEID", "");
            // A non-numeric stored value makes Convert.ToInt32 throw here.
            Instances.Instance.STATOPROGRESSO = Convert.ToInt32(conf.readCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0"));
            WriteToolInfo();
            // Must run after InitCentri, because an external launch looks up the centre
            // description in Instances.Instance.Centri.
            CheckExternalRun(e.Args);
        }
        private void LoadConnectionInfo()
        {
            // OpenSubKey returns null when the key does not exist, and that case goes straight to
            // the local database fallback below.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"METACLINIC\Settings");
            // The flag is cleared as soon as the registry values are read, so only an exception
            // inside the try switches to the local fallback; a response code other than 1 still
            // leaves it false.
            bool IsMetaDbMissing = true;
            if (key != null)
            {
                // TLSVer is read here, so SetSecurityProtocol can only apply it after this call.
                GetData(key, "ServiceAddress", "Servername", "Dbname", "Tipodb", "Utente", "Password", "Trusted_Connection", "Local", "Version", "TLSVer");
                key.Close();
                IsMetaDbMissing = false;
                try
                {
                    SetSecurityProtocol();
                    if (ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server] == null)
                        ApplicationSettings.Instance.Server = ConfigurationManager.AppSettings.AllKeys.FirstOrDefault(x => x.StartsWith("ServiceAddress"));
                    Instances.Instance.ServiceAddress = ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server];
                    Instances.Instance.RestManagerNoAuth = RestManager.RestManagerWithoutCredentials(Instances.Instance.ServiceAddress);
                    int responseCode = LANLETRAEstrattoreDataAccess.CheckServizio();
                    if (responseCode == 1) //C'è il servizio
                    {
                        IsMetaDbMissing = false;
                    }
                }
                catch
                {
                    // Any failure while contacting the service deletes the whole saved settings
                    // tree, so the next start also takes the local fallback unless the key is
                    // written again.
                    Registry.CurrentUser.DeleteSubKeyTree(@"METACLINIC\Settings");
                    IsMetaDbMissing = true;
                }
            }
            if (IsMetaDbMissing)
            {
                ImpostazioniCS config = new ImpostazioniCS();
                // The "_NODB_" name marks an unusable local configuration; the user is told and
                // the method returns without setting a connection string.
                if (config.DbNome == "_NODB_")
                {
                    MessageBoxEx.Show("Gentile Utente, la sua versione della cartella clinica non appare essere compatibile con questo software. La preghiamo di prendere contatto con l'assistenza tecnica al numero 0000 000000 o all'indirizzo mail assistenza@helpdesk.example");
                    return;
                }
                ConfigurationManager.AppSettings.Set("Servername", config.DbServer);
                ConfigurationManager.AppSettings.Set("Dbname", config.DbNome);
                ConfigurationManager.AppSettings.Set("Tipodb", config.TipoDB.ToString());
                // "Local" is set to True, which later makes CheckExternalRun return at once; the
                // version written below is also below 10.19.0.0.
                ConfigurationManager.AppSettings.Set("Local", Boolean.TrueString);
                ConfigurationManager.AppSettings.Set("Utente", string.Empty);
                ConfigurationManager.AppSettings.Set("Password", string.Empty);
                ConfigurationManager.AppSettings.Set("ServiceAddress", string.Empty);
                ConfigurationManager.AppSettings.Set("Trusted_Connection", string.Empty);
                ConfigurationManager.AppSettings.Set("Version", "10.18.1.0");
                LocalDataAccess.ConnectionString = config.ConnectionString;
                LocalDataAccess.Local = true;
            }
        }

        /// <summary>
        /// Copies each named registry value into AppSettings as a string, and an absent value
        /// becomes an empty string, so later AppSettings reads return "" rather than null.
        /// </summary>
        private void GetData(RegistryKey key, params string[] args)
        {
            foreach (var item in args)
            {
                var obj = key.GetValue(item);
                if (obj != null)
                {
                    ConfigurationManager.AppSettings.Set(item, obj.ToString());
                }
                else
                {
                    ConfigurationManager.AppSettings.Set(item, string.Empty);
                }
            }
        }

        /// <summary>
        /// Writes eight connection keys back to the registry; Version and TLSVer, which GetData
        /// reads, are not written. RegistryKey.SetValue throws on a null value, so every key must
        /// be present in AppSettings first.
        /// </summary>
        private void SaveInfoOnRegistry()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"METACLINIC\Settings");
            key.SetValue("ServiceAddress", ConfigurationManager.AppSettings["ServiceAddress"]);
            key.SetValue("Servername", ConfigurationManager.AppSettings["Servername"]);
            key.SetValue("Dbname", ConfigurationManager.AppSettings["Dbname"]);
            key.SetValue("Tipodb", ConfigurationManager.AppSettings["Tipodb"]);
            key.SetValue("Utente", ConfigurationManager.AppSettings["Utente"]);
            key.SetValue("Password", ConfigurationManager.AppSettings["Password"]);
            key.SetValue("Trusted_Connection", ConfigurationManager.AppSettings["Trusted_Connection"]);
            key.SetValue("Local", ConfigurationManager.AppSettings["Local"]);
            key.Close();
        }

        /// <summary>
        /// Clears the placeholder text in a DatePicker's inner text box; each lookup that fails
        /// returns early, so pickers with other templates are left unchanged.
        /// </summary>
        private void DatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            DatePicker datePicker = sender as DatePicker;
            if (datePicker == null) return;

            DatePickerTextBox PART_TextBox = GetChildOfType<DatePickerTextBox>(datePicker);
            if (PART_TextBox == null) return;

            ContentControl watermark = PART_TextBox.Template.FindName("PART_Watermark", PART_TextBox) as ContentControl;
            if (watermark == null) return;

            watermark.Content = string.Empty;
        }

        /// <summary>
        /// Depth-first search of the visual tree that returns the first descendant of type T, or
        /// null; the starting object itself is never tested, only its children.
        /// </summary>
        private T GetChildOfType<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null) return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null) return result;
            }
            return null;
        }


        /// <summary>
        /// Lets the user choose: Yes attaches a PNG capture of the main window, No sends with an
        /// empty image array, and Cancel sends nothing.
        /// </summary>
        private void MessageBoxEx_OnSendError(object sender, ThrownException error)
        {
            try
            {
                byte[] fileImage = new byte[0];
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Si desidera allegare automaticamente uno screenshot dell'applicazione?");
                MessageBoxResult result = MessageBoxEx.Show(sb.ToString(), "Invio segnalazione errore", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    // The window's actual size is truncated to whole pixels and rendered at 96
                    // DPI, so the capture matches WPF's device-independent units one to one.
                    RenderTargetBitmap image = new RenderTargetBitmap((Int32)Current.MainWindow.ActualWidth, (Int32)Current.MainWindow.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                    image.Render(Current.MainWindow);
                    PngBitmapEncoder pngImage = new PngBitmapEncoder();
                    pngImage.Frames.Add(BitmapFrame.Create(image));
                    using (MemoryStream ms = new MemoryStream())
                    {
                        pngImage.Save(ms);
                        fileImage = ms.ToArray();
                        ms.Close();
                    }
                }
                else if (result == MessageBoxResult.Cancel) return;
                //Viene costruito un JObject per includere il file da inviare al server
                CommonControlsDataAccess.SendError(JObject.FromObject(new
                {
                    GuidId = Guid.NewGuid(),
                    Exception = error,
                    LoggedUser = Instances.Instance.LoggedUser ?? new UtenteLogin(),
                    DescrizioneCentro = Instances.Instance.LoggedUser != null ? Instances.Instance.LoggedUser.DescrizioneCentro : string.Empty,
                    FileImage = fileImage
                }));
                MessageBoxEx.Show("Segnalazione inviata con successo");
            }
            catch (ThrownException ex)
            {
                // Any failure during capture or sending, including a failure of the upload itself,
                // is shown to the user instead of propagating.
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        private void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
        }

        private void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            // This event fires for every thrown exception, including ones that are later caught,
            // so the console shows handled errors too.
            Console.WriteLine(e.Exception.ToString());
            ThrownException ex = new ThrownException("Eccezione non gestita", e.Exception);
        }

        //  Recupero le eccezioni non gestite del dominio applicativo
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast with as, so an exception object that is not an Exception is
            // passed on as null.
            MessageBoxEx.ShowError(new ThrownException("Eccezione non gestita", e.ExceptionObject as Exception));
            Shutdown();
        }

        //  Recupero le eccezioni non gestite attraverso l'evento DispatcherUnhandledException
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // The error is shown and the application is shut down for any exception that reaches
            // the dispatcher.
            MessageBoxEx.ShowError(new ThrownException("Eccezione non gestita", e.Exception));
            Shutdown();
        }

        /// <summary>
        /// Imposto la lingua internazionale a quella di sistema
        /// </summary>
        private void SetLanguage()
        {
            // Changes the default Language of every FrameworkElement to the current UI culture, so
            // bindings format dates and numbers in that culture. Run is not a FrameworkElement, so
            // it needs its own override. OverrideMetadata throws if called twice for the same
            // type, and it only affects elements created afterwards, which is why it runs at
            // startup.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(Run), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));
        }

        private void InitUtenti()
        {
            try
            {
                // Loads user names from the server and adds one extra entry under key -4; if the
                // server call fails, the previous value stays and the error is shown.
                Instances.Instance.NomiUtenti = UtentiDataAccess.GetNomiUtenti();
                Instances.Instance.NomiUtenti.Add(-4, "Medico di Medicina Generale");
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        private void InitCentri()
        {
            try
            {
                // If loading fails, the error is shown and Centri keeps its previous value.
                Instances.Instance.Centri = new ObservableCollection<Centro>(UtentiDataAccess.GetCentri());
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        private void InitEntiSanitari()
        {
            try
            {
                // Unlike the other loaders, failures here are silent and leave an empty
                // collection, so controls bound to EntiSanitari always get a non-null list.
                Instances.Instance.EntiSanitari = new ObservableCollection<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti.EnteSanitario>(UtentiDataAccess.GetEntiSanitari());
            }
            catch (ThrownException)
            {
                Instances.Instance.EntiSanitari = new ObservableCollection<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti.EnteSanitario>(new List<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti.EnteSanitario>());
            }
            catch (Exception)
            {
                Instances.Instance.EntiSanitari = new ObservableCollection<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti.EnteSanitario>(new List<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti.EnteSanitario>());
            }
        }

        private void InitServerSettings()
        {
            try
            {
                Instances.Instance.DbSettings = CommonControlsDataAccess.GetSettings();
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        private void SetMinHeight()
        {
            // Computes the minimum height of the main content area from a 768-pixel window.
            // Example: a 768-pixel screen with a 728-pixel work area loses 40 pixels for the
            // taskbar, giving 728. Header and footer heights, the caption height and four
            // resize-border heights are then subtracted. On screens taller than 768 the base stays
            // 768.
            double _borders = ((GridLength)this.Resources["FENLEVEL_HeaderHeight"]).Value + ((GridLength)this.Resources["FENLEVEL_FooterHeight"]).Value;
            double _minMainHeight = 768;
            if (SystemParameters.PrimaryScreenHeight <= 768)
            {
                //  Nel caso in cui la taskbar sia presente tolgo l'altezza allo screen height, in modo
                //  che possa superare la taskbar di windows
                _minMainHeight = _minMainHeight - (SystemParameters.PrimaryScreenHeight - SystemParameters.WorkArea.Height);
            }
            double _newMainMinHeight = _minMainHeight - _borders - SystemParameters.WindowCaptionHeight - (SystemParameters.ResizeFrameHorizontalBorderHeight * 4);
            this.Resources["FENLEVEL_MainMinHeight"] = _newMainMinHeight;
        }

        /// <summary>
        /// Depth-first search through merged dictionaries and their nested merges; it returns the
        /// first dictionary whose Source string equals Name exactly, or null.
        /// </summary>
        private static ResourceDictionary FindDictionary(String Name, System.Collections.ObjectModel.Collection<ResourceDictionary> MergedDictionaries)
        {
            foreach (var item in MergedDictionaries)
            {
                if (item.Source != null && item.Source.ToString().Equals(Name))
                    return item;

                if ((item.MergedDictionaries != null) && (item.MergedDictionaries.Count > 0))
                {
                    ResourceDictionary found = FindDictionary(Name, item.MergedDictionaries);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private void SetParametriScoreQ()
        {
            if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["SCOREQ.IndirizzoIPServer"]))
            {
                Instances.Instance.ScoreQ_IndirizzoIPServer = ConfigurationManager.AppSettings["SCOREQ.IndirizzoIPServer"].Trim();
            }
            else
            {
                Instances.Instance.ScoreQ_IndirizzoIPServer = "127.0.0.1";
            }

            Int32 _porta = 0;
            // Int32.TryParse accepts surrounding whitespace, so " 900 " gives 900, while "abc" or
            // a missing value gives the default 883.
            if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["SCOREQ.PortaServer"]) &&
                Int32.TryParse(ConfigurationManager.AppSettings["SCOREQ.PortaServer"], out _porta))
            {
                Instances.Instance.ScoreQ_PortaServer = _porta;
            }
            else
            {
                Instances.Instance.ScoreQ_PortaServer = 883;
            }
        }

        private void SetSecurityProtocol()
        {
            string _tlsVersions = ConfigurationManager.AppSettings["TLSVer"];
            if (!string.IsNullOrWhiteSpace(_tlsVersions))
            {
                // Example: "Tls12||TLS" is lowercased and split on '|', and the empty entry is
                // dropped, leaving "tls12" and "tls".
                string[] _tlsVersionsArray = _tlsVersions.ToLower().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (_tlsVersionsArray != null && _tlsVersionsArray.Length > 0)
                {
                    _tlsVersionsArray = _tlsVersionsArray.Distinct().ToArray();
                    // The starting value is SystemDefault, which has no bits set, so the
                    // recognised names are ORed together. Unknown names are skipped, and if none
                    // are recognised, SystemDefault itself is assigned.
                    SecurityProtocolType protocolType = SecurityProtocolType.SystemDefault;
                    for (int i = 0; i < _tlsVersionsArray.Length; i++)
                    {
                        switch (_tlsVersionsArray[i])
                        {
                            case "ssl3":
                                protocolType |= SecurityProtocolType.Ssl3;
                                break;
                            case "tls":
                                protocolType |= SecurityProtocolType.Tls;
                                break;
                            case "tls11":
                                protocolType |= SecurityProtocolType.Tls11;
                                break;
                            case "tls12":
                                protocolType |= SecurityProtocolType.Tls12;
                                break;
                            case "tls13":
                                // The "tls13" entry is written as a numeric value cast to the
                                // enum.
                                protocolType |= (SecurityProtocolType)12288;
                                break;
                            default:
                                break;
                        }
                    }
                    // Sets the protocols process-wide for every later HttpWebRequest-based
                    // connection; nothing is changed when TLSVer is empty.
                    ServicePointManager.SecurityProtocol = protocolType;
                }
            }
        }

        private void WriteToolInfo()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"METACLINIC\Tools\EstrattoreLANLETRA"))
            {
                // Overwrites the same value on every start with today's date in year-month-day
                // form.
                key.SetValue("LastExecutionDate", DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        private void CheckExternalRun(string[] args)
        {
            // Local runs never use external launch; the value must parse as a Boolean, and a
            // missing key counts as false.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["Local"])) return;
            if (args == null || args.Length == 0)
            {
                Version _version;
                if (Version.TryParse(ConfigurationManager.AppSettings["Version"], out _version) && _version >= new Version(10, 19, 0, 0))
                {
                    WinInfoEsecuzioneEsterna wInfo = new WinInfoEsecuzioneEsterna();
                    wInfo.ShowDialog();
                    Shutdown();
                }
                return;
            }
            // The first argument must be Base64-encoded UTF-8 JSON; invalid Base64 makes
            // FromBase64String throw.
            byte[] base64EncodedBytes = Convert.FromBase64String(args[0]);
            var decodedJSON = Encoding.UTF8.GetString(base64EncodedBytes);

            // Null JSON values and unknown JSON fields are ignored, so callers can send extra
            // fields without breaking deserialization.
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };

            ExternalRunParameters extPar = JsonConvert.DeserializeObject<ExternalRunParameters>(decodedJSON, jsonSettings);
            if (extPar != null)
            {
                // The authenticated client is built from the same service address and receives the
                // caller's access token, so the "oauth" object must be present in the JSON.
                Instances.Instance.RestManager = new RestManager(Instances.Instance.ServiceAddress);
                Instances.Instance.LoggedUser = new UtenteLogin()
                {
                    IdCentro = extPar.IdCentro,
                    IdLogin = extPar.IdLogin,
                    Login = extPar.Login,
                    OAuth = extPar.OAuth
                };
                Instances.Instance.RestManager.SetToken(extPar.OAuth.access_token);
                Instances.Instance.LoggedUser.LastRequest = DateTime.Now;
                Instances.Instance.ExternalRun = true;
                // The centre is matched by IdCentro against the list loaded by InitCentri; if no
                // centre matches, DescrizioneCentro stays unset.
                Centro tmp = Instances.Instance.Centri.FirstOrDefault<Centro>((Func<Centro, Boolean>)(c => c.IdCentro == extPar.IdCentro));
                if (tmp != null)
                {
                    Instances.Instance.LoggedUser.DescrizioneCentro = tmp.Descrizione;
                }
            }
        }
    }
}
