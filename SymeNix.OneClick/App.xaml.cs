/*
 * Starts the WPF client by choosing between a service connection read from the per-user registry
 * and a local database connection. It then fills the shared Instance object with the service
 * address, REST managers, centres, server settings and custom keys. Next it handles an optional
 * Base64 JSON login passed on the command line and enforces minimum host versions. OnStartup runs
 * every step in a fixed order. LoadConnectionInfo and GetData write into
 * ConfigurationManager.AppSettings, and later steps read the Local and Version keys that were
 * written there.
 */
using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Threading;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Dao;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common;
using SymeNix.OneClick.Properties;
using Microsoft.Win32;
using Newtonsoft.Json;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.OneClick
{
	/// <summary>
	/// Interazione logica per App.xaml
	/// </summary>
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			// Must come first, because ApplicationSettings.Instance.Server is read a few lines
			// below.
			ApplicationSettings.ReadSettings();

			// Sets the default tooltip duration for every DependencyObject to Int32.MaxValue
			// milliseconds, so tooltips stay open while the pointer rests on them.
			ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));

			// Runs before the address lookup below, because it fills the AppSettings keys (Local,
			// Version, TLSVer and others) that the later steps read.
			LoadConnectionInfo();

			DispatcherUnhandledException += App_DispatcherUnhandledException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			// If the configured Server name has no matching appSettings key, this falls back to
			// the first key whose name starts with "ServiceAddress".
			if (ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server] == null)
				ApplicationSettings.Instance.Server = ConfigurationManager.AppSettings.AllKeys.FirstOrDefault(x => x.StartsWith("ServiceAddress"));

			Instance.ServiceAddress = ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server];
			Instance.RisultatiMassimiRicercaPaziente = 10000;
			Instance.ContentNavigator = new Navigator();

			Instance.RestManagerNoAuth = RestManager.RestManagerWithoutCredentials(Instance.ServiceAddress);

			SetLanguage();

			// Instance.Centri must be loaded before CheckExternalRun, which looks up the logged
			// centre's description in it.
			InitCentri();

			InitServerSettings();

			SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings config = new SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni.ConfigurationSettings();
			// The configuration is opened before the readCustomKey calls. STATOPROGRESSO is passed
			// "0" as its last argument and goes through Convert.ToInt32, so a non-numeric stored
			// value throws here.
			config.openConfiguration();
			Instance.ApplicationName = SymeNix.OneClick.Properties.Resources.APPLICATION_NAME;
			Instance.INSTANCEID = config.readCustomKey("INSTANCEID", "INSTANCEID", "");
			Instance.STATOPROGRESSO = Convert.ToInt32(config.readCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0"));

			// CheckExternalRun may shut the application down when no arguments are given;
			// CheckVersioneMetaClinic then applies the minimum version check.
			WriteToolInfo();
			CheckExternalRun(e.Args);
			CheckVersioneMetaClinic();
		}

		private void LoadConnectionInfo()
		{
			// A missing key returns null, which leaves directConnection true and selects the local
			// database path.
			RegistryKey connectionItemKey = Registry.CurrentUser.OpenSubKey("METACLINIC\\Settings");
			bool directConnection = true;

			if (connectionItemKey != null)
			{
				// Every listed name ends up in AppSettings, and any value absent from the registry
				// becomes an empty string.
				GetData(connectionItemKey, "ServiceAddress", "Servername", "Dbname", "Tipodb", "Utente", "Password", "Trusted_Connection", "Local", "Version", "TLSVer");
				connectionItemKey.Close();
				connectionItemKey.Dispose();
				directConnection = false;

				try
				{
					SetSecurityProtocol();

					if (ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server] == null)
						ApplicationSettings.Instance.Server = ConfigurationManager.AppSettings.AllKeys.FirstOrDefault(x => x.StartsWith("ServiceAddress"));

					Instance.ServiceAddress = ConfigurationManager.AppSettings[ApplicationSettings.Instance.Server];
					Instance.RestManagerNoAuth = RestManager.RestManagerWithoutCredentials(Instance.ServiceAddress);

					if (DataAccess.CheckServizio() == 1)
						directConnection = false;
				}
				catch
				{
					Registry.CurrentUser.DeleteSubKeyTree("METACLINIC\\Settings");
					directConnection = true;
				}
			}

			if (directConnection)
			{
				ImpostazioniCS cs = new ImpostazioniCS();
				// The "_NODB_" database name triggers the incompatibility message and ends the
				// application with exit code 0.
				if (cs.DbNome == "_NODB_")
				{
					MessageBoxEx.Show("Gentile Utente, la versione della sua cartella clinica non appare essere compatibile con il programma. La preghiamo di prendere contatto con l'assistenza SYMENIX al numero 0000 000000 o all'indirizzo mail assistenza@supporto.example");
					Shutdown(0);
					return;
				}
				// Overwrites the keys that GetData would fill. Local becomes "True", which makes
				// CheckExternalRun return early, and Version is a fixed string that satisfies the
				// check in CheckVersioneMetaClinic.
				ConfigurationManager.AppSettings.Set("Servername", cs.DbServer);
				ConfigurationManager.AppSettings.Set("Dbname", cs.DbNome);
				ConfigurationManager.AppSettings.Set("Tipodb", cs.TipoDB.ToString());
				ConfigurationManager.AppSettings.Set("Local", bool.TrueString);
				ConfigurationManager.AppSettings.Set("Utente", string.Empty);
				ConfigurationManager.AppSettings.Set("Password", string.Empty);
				ConfigurationManager.AppSettings.Set("ServiceAddress", string.Empty);
				ConfigurationManager.AppSettings.Set("Trusted_Connection", string.Empty);
				ConfigurationManager.AppSettings.Set("Version", "10.18.1.0");

				LocalDataAccess.ConnectionString = cs.ConnectionString;
				LocalDataAccess.Local = true;
				
			}
		}


		private void GetData(RegistryKey key, params string[] args)
		{
			foreach (string arg in args)
			{
				// GetValue returns null for an absent value; otherwise the value is stored via
				// ToString().
				object value = key.GetValue(arg);
				if (value != null)
				{
					ConfigurationManager.AppSettings.Set(arg, value.ToString());
				}
				else
				{
					ConfigurationManager.AppSettings.Set(arg, string.Empty);
				}
			}
		}


		private void SetLanguage()
		{
			// Makes elements format text with the current UI culture instead of WPF's default
			// en-US. Run needs its own override because it is not a FrameworkElement.
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof(System.Windows.Documents.Run), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));
		}

		private void InitServerSettings()
		{
			try
			{
				// Errors are shown but not rethrown, so startup continues and Instance.DbSettings
				// keeps its previous value.
				Instance.DbSettings = CommonControlsDataAccess.GetSettings();
			}
			catch (ThrownException ex)
			{
				MessageBoxEx.ShowError(ex);
			}
			catch (Exception ex)
			{
				// Wrapping other exceptions in ThrownException lets MessageBoxEx.ShowError receive
				// a single exception type.
				MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
			}
		}


		private void InitCentri()
		{
			try
			{
				Instance.Centri = new System.Collections.ObjectModel.ObservableCollection<Centro>(UtentiDataAccess.GetCentri());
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

		private void SetSecurityProtocol()
		{
			string tlsVer = ConfigurationManager.AppSettings["TLSVer"];
			if (!string.IsNullOrWhiteSpace(tlsVer))
			{
				// TLSVer is a '|'-separated, case-insensitive list. For example,
				// "TLS12|tls12|tls13" becomes {"tls12","tls13"}, which enables Tls12 plus the TLS
				// 1.3 flag, and unknown tokens are ignored.
				string[] tls = tlsVer.ToLower().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				if (tls != null && tls.Length > 0)
				{
					tls = tls.Distinct().ToArray();
					// SystemDefault has the value 0, so after the ORs only the listed protocols
					// are set. An empty or missing TLSVer leaves ServicePointManager unchanged.
					SecurityProtocolType protocol = SecurityProtocolType.SystemDefault;
					for (int i = 0; i < tls.Length; i++)
					{
						switch (tls[i])
						{
							case "ssl3":
								protocol |= SecurityProtocolType.Ssl3;
								break;
							case "tls":
								protocol |= SecurityProtocolType.Tls;
								break;
							case "tls11":
								protocol |= SecurityProtocolType.Tls11;
								break;
							case "tls12":
								protocol |= SecurityProtocolType.Tls12;
								break;
							case "tls13":
								protocol |= (SecurityProtocolType)12288; //SecurityProtocolType.Tls13 non è disponibile in .net 4.0
								break;
						}
					}
					ServicePointManager.SecurityProtocol = protocol;
				}
			}
		}

		private void WriteToolInfo()
		{
			// CreateSubKey opens the key if it already exists and creates it otherwise, and the
			// using block closes it.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("METACLINIC\\Tools\\OneClick"))
			{
				key.SetValue("LastExecutionDate", DateTime.Now.ToString("yyyy-MM-dd"));
			}
		}

		private void CheckExternalRun(string[] args)
		{
			// Local runs skip command-line handling entirely, so the arguments are ignored.
			if (Convert.ToBoolean(ConfigurationManager.AppSettings["Local"]))
			{
				return;
			}
			if (args == null || args.Length == 0)
			{
				Version productVersion;
				if (Version.TryParse(ConfigurationManager.AppSettings["Version"], out productVersion) && productVersion >= new Version(10, 19, 0, 0))
				{
					WinInfoEsecuzioneEsterna info = new WinInfoEsecuzioneEsterna();
					info.ShowDialog();
					Shutdown();
				}
				return;
			}
			// args[0] must be Base64-encoded UTF-8 JSON. Invalid Base64 or invalid JSON throws,
			// and neither is caught in this method.
			byte[] bytes = Convert.FromBase64String(args[0]);
			string json = Encoding.UTF8.GetString(bytes);
			// Null values and unknown JSON members are ignored, so extra fields do not make
			// deserialization fail.
			JsonSerializerSettings settings = new JsonSerializerSettings
			{
				NullValueHandling = NullValueHandling.Ignore,
				MissingMemberHandling = MissingMemberHandling.Ignore
			};
			ExternalRunParameters parameters = JsonConvert.DeserializeObject<ExternalRunParameters>(json, settings);
			if (parameters != null)
			{
				// Builds an authenticated RestManager from the passed access token. The oauth
				// member must be present, because SetToken dereferences it.
				Instance.RestManager = new RestManager(Instance.ServiceAddress);
				Instance.LoggedUser = new UtenteLogin
				{
					IdCentro = parameters.IdCentro,
					IdLogin = parameters.IdLogin,
					Login = parameters.Login,
					OAuth = parameters.OAuth
				};
				Instance.RestManager.SetToken(parameters.OAuth.access_token);
				Instance.LoggedUser.LastRequest = DateTime.Now;
				Instance.ExternalRun = true;

				// An IdCentro that is not in Instance.Centri leaves DescrizioneCentro unset.
				var item = Instance.Centri.FirstOrDefault(c => c.IdCentro == parameters.IdCentro);
				if (item != null)
				{
					Instance.LoggedUser.DescrizioneCentro = item.Descrizione;
				}
			}
		}

		private void CheckVersioneMetaClinic()
		{
			Version productVersion;
			// When Version is missing or unparsable, TryParse sets productVersion to null, so the
			// message shows an empty version before the application shuts down.
			if (!Version.TryParse(ConfigurationManager.AppSettings["Version"], out productVersion) || productVersion < new Version(10, 15, 0, 0))
			{
				StringBuilder msg = new StringBuilder();
				msg.AppendFormat("Versione di MetaClinic: {0}", productVersion);
				msg.AppendLine();
				msg.Append("Attenzione, la versione di MetaClinic è troppo vecchia per eseguire il tool. Aggiornare MetaClinic per poter procedere.");
				MessageBoxEx.Show(msg.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Information);
				Shutdown(0);
			}
		}

		private void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{

		}

		private void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
		{

		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// ExceptionObject is not always an Exception; in that case the wrapper receives null
			// as its inner exception.
			MessageBoxEx.ShowError(new ThrownException("Eccezione non gestita", e.ExceptionObject as Exception));
			Shutdown();
		}

		private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			// Both unhandled-exception paths show the error wrapped with a generic message and
			// then shut the application down.
			MessageBoxEx.ShowError(new ThrownException("Eccezione non gestita", e.Exception));
			Shutdown();
		}
	}

	/// <summary>
	/// Shape of the command-line JSON: camelCase keys such as "idCentro" map onto these properties.
	/// </summary>
	public class ExternalRunParameters
	{
		[JsonProperty("idCentro")]
		public int IdCentro { get; set; }

		[JsonProperty("idLogin")]
		public int IdLogin { get; set; }

		[JsonProperty("login")]
		public string Login { get; set; }

		[JsonProperty("oauth")]
		public OAuth OAuth { get; set; }
	}
}
