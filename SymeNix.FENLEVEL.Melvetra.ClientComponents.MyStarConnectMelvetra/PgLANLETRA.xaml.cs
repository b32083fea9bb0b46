/*
 * Drives a WPF page that starts a server-side data extraction for the logged user's centre, polls
 * its progress and saves the resulting file to a folder the user picks. The constructor either
 * resumes polling an extraction already in progress or loads the protocol list, questionnaire and
 * centre code. The export button starts the extraction and calls GetStatus, which polls every four
 * seconds on a timer and hands each tick back to the UI thread. Each tick reads the server state
 * and mirrors it into dependency properties bound by the XAML, and into the in-memory and
 * persisted INSTANCEID and STATOPROGRESSO keys. Cancel, failure and completion all stop that same
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Properties;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using System.Windows.Threading;
using System.Threading;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
	public partial class PgLANLETRA : BasePage
	{
		/// <summary>
		/// Bound progress value; GetStatus copies the server's stato into it while an extraction
		/// runs and resets it to 0 on cancel, failure or idle.
		/// </summary>
		public static readonly DependencyProperty ExtractionStatusPercentageProperty =
			DependencyProperty.Register("ExtractionStatusPercentage", typeof(double), typeof(PgLANLETRA));
		public double ExtractionStatusPercentage
		{
			get { return (double)GetValue(ExtractionStatusPercentageProperty); }
			set { SetValue(ExtractionStatusPercentageProperty, value); }
		}

		public static readonly DependencyProperty LANLETRA_EndDateProperty =
			DependencyProperty.Register("LANLETRA_EndDate", typeof(DateTime), typeof(PgLANLETRA));
		public DateTime LANLETRA_EndDate
		{
			get { return (DateTime)GetValue(LANLETRA_EndDateProperty); }
			set { SetValue(LANLETRA_EndDateProperty, value); }
		}

		public static readonly DependencyProperty LANLETRA_StartDateProperty =
			DependencyProperty.Register("LANLETRA_StartDate", typeof(DateTime), typeof(PgLANLETRA));
		public DateTime LANLETRA_StartDate
		{
			get { return (DateTime)GetValue(LANLETRA_StartDateProperty); }
			set { SetValue(LANLETRA_StartDateProperty, value); }
		}

		public static readonly DependencyProperty DataCovidProperty =
			DependencyProperty.Register("DataCovid", typeof(DateTime?), typeof(PgLANLETRA));
		public DateTime? DataCovid
		{
			get { return (DateTime?)GetValue(DataCovidProperty); }
			set { SetValue(DataCovidProperty, value); }
		}

		/// <summary>
		/// Registered as IEnumerable but read back as a List, so any value set here must be a List.
		/// The metadata default list is one object shared by every page instance until the
		/// constructor assigns a new list.
		/// </summary>
		public static readonly DependencyProperty LANLETRAProtocolsListProperty =
			DependencyProperty.Register("LANLETRAProtocolsList", typeof(IEnumerable<CodificaAnagrafica>), typeof(PgLANLETRA), new PropertyMetadata(new List<CodificaAnagrafica>()));
		public List<CodificaAnagrafica> LANLETRAProtocolsList
		{
			get { return (List<CodificaAnagrafica>)GetValue(LANLETRAProtocolsListProperty); }
			set { SetValue(LANLETRAProtocolsListProperty, value); }
		}

		public static readonly DependencyProperty SelectedLANLETRAProtocolProperty =
			DependencyProperty.Register("SelectedLANLETRAProtocol", typeof(CodificaAnagrafica), typeof(PgLANLETRA), new PropertyMetadata(null));
		public CodificaAnagrafica SelectedLANLETRAProtocol
		{
			get { return (CodificaAnagrafica)GetValue(SelectedLANLETRAProtocolProperty); }
			set
			{
				SetValue(SelectedLANLETRAProtocolProperty, value);
			}
		}

		public static readonly DependencyProperty LANLETRA_FilePathProperty =
			DependencyProperty.Register("LANLETRA_FilePath", typeof(string), typeof(PgLANLETRA), new PropertyMetadata(string.Empty));
		public string LANLETRA_FilePath
		{
			get { return (string)GetValue(LANLETRA_FilePathProperty); }
			set { SetValue(LANLETRA_FilePathProperty, value); }
		}

		public static readonly DependencyProperty SurvayProperty =
			DependencyProperty.Register("Survay", typeof(LANLETRASurvay), typeof(PgLANLETRA), new PropertyMetadata(null));
		public LANLETRASurvay Survay
		{
			get { return (LANLETRASurvay)GetValue(SurvayProperty); }
			set { SetValue(SurvayProperty, value); }
		}

		/// <summary>
		/// Drives the page state: GetStatus sets Downloading, the completion branch sets Downloaded
		/// and then Saved, and the cancel button acts only while it is Downloading.
		/// </summary>
		public static readonly DependencyProperty LANLETRA_CurrentStatusProperty =
			DependencyProperty.Register("LANLETRA_CurrentStatus", typeof(LANLETRA_StatusEnum), typeof(PgLANLETRA), new PropertyMetadata(LANLETRA_StatusEnum.Empty));
		public LANLETRA_StatusEnum LANLETRA_CurrentStatus
		{
			get { return (LANLETRA_StatusEnum)GetValue(LANLETRA_CurrentStatusProperty); }
			set { SetValue(LANLETRA_CurrentStatusProperty, value); }
		}

		public static readonly DependencyProperty LANLETRA_MessageProperty =
			DependencyProperty.Register("LANLETRA_Message", typeof(string), typeof(PgLANLETRA), new PropertyMetadata(string.Empty));
		public string LANLETRA_Message
		{
			get { return (string)GetValue(LANLETRA_MessageProperty); }
			set { SetValue(LANLETRA_MessageProperty, value); }
		}

		private int getstato = 0;
		/// <summary>
		/// Polling timer created by each GetStatus call and stopped by the cancel button or by a
		/// terminal state reported in a tick.
		/// </summary>
		private System.Timers.Timer _timer;

		public PgLANLETRA(ContentNavigator contentNavigator)
			: base(contentNavigator, Instance.RestManager)
		{
			InitializeComponent();

			// The wait cursor covers the synchronous data-access calls below and is cleared at the
			// end of the constructor.
			Mouse.OverrideCursor = Cursors.Wait;

			// Resumes polling only when the shared progress flag is 1 and the stored instance id
			// parses as a Guid. In that case protocols, questionnaire and centre code are not
			// loaded, and the questionnaire button is hidden.
			if (Instance.STATOPROGRESSO == 1 &&
				Guid.TryParse(Instance.INSTANCEID, out Guid instanceGuid))
			{
				GetStatus();
				btnQuestionario.Visibility = Visibility.Hidden;
			}
			else
			{
				// The same Local flag the data access reads (set at start for local installations).
				if (!LocalDataAccess.Local)
				{
					LANLETRAEstrattoreDataAccess.InizializzaIstanza();
				}

				// A blank entry with IdCodifica 0 goes in at index 0, so choosing it sends
				// protocol 0 to the server, the same value the export button uses when nothing is
				// selected.
				LANLETRAProtocolsList = LANLETRAEstrattoreDataAccess.GetProtocolli().ToList();
				LANLETRAProtocolsList.Insert(0, new CodificaAnagrafica { Id = 0, IdCodifica = 0, Codice = "0", Descrizione = "" });

				if (Instance.LoggedUser.IdCentro.HasValue)
				{
					Survay = LANLETRAEstrattoreDataAccess.GetQuestionarioLANLETRA(Instance.LoggedUser.IdCentro.Value);
					// The centre code is trimmed and cached on the logged user, and the code box's
					// LostFocus handler compares its text against this value.
					Instance.LoggedUser.CodiceLANLETRACentro = LANLETRAEstrattoreDataAccess.GetCodiceLANLETRA(Instance.LoggedUser.IdCentro.Value).Trim();
				}
				else
				{
					Survay = null;
				}
			}

			LANLETRA_FilePath = string.Empty;

			// A fixed date that the export button passes as the last argument of
			// StartEstrazioneLANLETRA.
			DataCovid = new DateTime(2020, 03, 01);


		    // The default range runs from midnight one year ago up to the current moment, because
		    // Today has no time part and Now keeps it.
		    LANLETRA_StartDate = DateTime.Today.AddYears(-1);
			LANLETRA_EndDate = DateTime.Now;

			// Exactly one of the two labels is shown, chosen by the same Local flag that skips
			// instance initialisation.
			if (LocalDataAccess.Local)
			{
				lblCS.Visibility = Visibility.Visible;
				lblSDC.Visibility = Visibility.Collapsed;
			}
			else
			{
				lblSDC.Visibility = Visibility.Visible;
				lblCS.Visibility = Visibility.Collapsed;
			}

			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Runs AggiornaMelvetra.exe from the folder of the running executable and blocks until it
		/// exits. It returns true only when the process exit code is 0.
		/// </summary>
		private bool UpdateDB(int TipoDb, string conStr)
		{
			// Parametri:
			// [0] == "a1b2x"
			// [1] == Tipo database:
			//			- 1 = risorse
			//			- 2 = melvetra
			// [2] == Connection String (codificata in base64)
			//
			string connParam = null;
			// The connection string is passed as Base64 of its UTF-8 bytes, so spaces in it cannot
			// split the space-separated argument list.
			connParam = "a1b2x " + TipoDb.ToString() + " " +
				Convert.ToBase64String(Encoding.UTF8.GetBytes(conStr), Base64FormattingOptions.None);

			var p = new Process();

			string sFolder = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
			// Adds a trailing backslash so that plain concatenation with the executable name gives
			// a valid path.
			if (!sFolder.EndsWith(@"\"))
				sFolder += @"\";

			p.StartInfo.FileName = sFolder + "AggiornaMelvetra.exe";
			p.StartInfo.Arguments = connParam;
			p.Start();

			// WaitForExit blocks the calling thread, so called from the UI the window does not
			// respond until the updater ends.
			p.WaitForExit();

			return p.ExitCode == 0;
		}

		private void LANLETRA_EsportaButton_Click(object sender, RoutedEventArgs e)
		{
			// Codes shorter than 7 characters stop the export here: a 6-character code shows the
			// message and starts nothing.
			if (txtCodiceLANLETRA.Text.Length < 7)
			{
				MessageBoxEx.Show("Il codice LANLETRA deve essere di almeno 7 caratteri per avviare l'estrazione", "Codice LANLETRA");
				return;
			}

			if (Instance.LoggedUser.IdCentro.HasValue)
			{
				Mouse.OverrideCursor = Cursors.Wait;
				btnQuestionario.Visibility = Visibility.Hidden;

				// Protocol 0 means none selected, and it matches the blank entry added at index 0
				// in the constructor.
				int idProtocollo = 0;
				if (SelectedLANLETRAProtocol != null)
				{
					idProtocollo = SelectedLANLETRAProtocol.IdCodifica.Value;
				}
				// Instance.unloaded is set after the library is unloaded on completion, so a
				// second export in the same session reinitialises the instance first, except on
				// local installations.
				if (Instance.unloaded && !LocalDataAccess.Local)
				{
					LANLETRAEstrattoreDataAccess.InizializzaIstanza();
				}
				SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes.StatoEstrazione result = LANLETRAEstrattoreDataAccess.StartEstrazioneLANLETRA(LANLETRA_StartDate, LANLETRA_EndDate, Instance.LoggedUser.IdCentro.Value,
																			idProtocollo, DataCovid);
				// A stato of 0 from the start call means it was refused and its Eccezione text is
				// shown. Polling still starts afterwards, so the next tick reports whatever state
				// the server holds.
				if (result.stato == 0)
				{
					MessageBoxEx.Show(result.Eccezione, "Errore nell'avviare l'estrazione");
				}

				GetStatus();
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Sets the status to Downloading and starts a 4000 ms System.Timers.Timer. Its Elapsed
		/// handler runs on a pool thread, so all work is queued to the UI dispatcher with
		/// BeginInvoke.
		/// </summary>
		private void GetStatus()
		{
			_timer = new System.Timers.Timer(4000);

			_timer.Elapsed += (s, ex) =>
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(() =>
				{
					// A tick does nothing unless the shared progress flag is 1 and a user is
					// logged in, so setting the flag to 0 elsewhere silences the remaining ticks.
					if (Instance.STATOPROGRESSO == 1 &&
						Instance.LoggedUser != null)
					{
						SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes.StatoEstrazione StatoEstrazione = LANLETRAEstrattoreDataAccess.GetStatoEstrazioneLANLETRA(Instance.LoggedUser.IdCentro.Value);

						Impostazioni.ConfigurationSettings conf = new Impostazioni.ConfigurationSettings();
						conf.openConfiguration();

						// statoProgresso values: -1 means the server failed, 2 means finished, 0
						// means idle, and anything else means running. Failure resets the same
						// persisted keys as a user cancel, but only if the stop call reports it
						// accepted the stop (stato 1).
						if (StatoEstrazione.statoProgresso == -1)
						{
							Instance.STATOPROGRESSO = StatoEstrazione.statoProgresso;

							// If the stop call does not return stato 1, the timer keeps running
							// and the persisted keys keep their values, but the error message is
							// still shown.
							if (LANLETRAEstrattoreDataAccess.StopEstrazioneLANLETRA(Instance.LoggedUser.IdCentro.Value).stato == 1)
							{
								_timer.Stop();

								ExtractionStatusPercentage = 0;
								LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Empty;
								LANLETRA_Message = Properties.Resources.LANLETRA_MESSAGE_4;
								Instance.INSTANCEID = "";
								Instance.STATOPROGRESSO = 0;

								conf.writeCustomKey("INSTANCEID", "INSTANCEID", "");
								conf.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
								conf.SaveConfiguration();
							}

							MessageBoxEx.Show(StatoEstrazione.Eccezione + " - Si è verificato un errore imprevisto. La preghiamo di prendere contatto con l'assistenza Symenix al numero 000 0000000 o all'indirizzo mail assistenza@supporto.example", "ERRORE - Estrazione annullata");
							return;
						}
						else if (StatoEstrazione.statoProgresso == 2)
						{
							// Completion stops the timer before opening the folder dialog, so no
							// further tick can arrive while the modal dialog is open.
							LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Downloaded;
							LANLETRA_Message = Properties.Resources.LANLETRA_MESSAGE_3;

							_timer.Stop();

							Instance.STATOPROGRESSO = 0;

							// The server value is written to the persisted key as it is (2), while
							// the in-memory flag is set to 0.
							conf.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", StatoEstrazione.statoProgresso.ToString());
							conf.SaveConfiguration();

                            // A minimised main window is restored so that the folder dialog that
                            // follows is visible.
                            if(Application.Current.MainWindow.WindowState == WindowState.Minimized)
                                Application.Current.MainWindow.WindowState = WindowState.Normal;

                            // Invoking an empty action at Background priority makes the dispatcher
                            // first process pending higher-priority work, such as the restore and
                            // the new status bindings, before the modal dialog blocks.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
                            {
                                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && !String.IsNullOrWhiteSpace(dlg.SelectedPath))
                                {
                                    // The file name is fixed, so saving twice into the same folder
                                    // targets the same file.
                                    string filePath = Path.Combine(dlg.SelectedPath, "EstrazioneFileLANLETRA.lanletra");

                                    try
                                    {
                                    Mouse.OverrideCursor = Cursors.Wait;
                                    LANLETRAEstrattoreDataAccess.GetFileLANLETRA(Instance.LoggedUser.IdCentro.Value, filePath);

                                    LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Saved;
                                    LANLETRA_FilePath = filePath;
                                    LANLETRA_Message = Properties.Resources.LANLETRA_MESSAGE_5;
                                    Mouse.OverrideCursor = null;
                                    }
                                    catch (Exception saveEx)
                                    {
                                        Mouse.OverrideCursor = null;
                                        LANLETRA_Message = "Salvataggio non riuscito: " + saveEx.Message;
                                    }
                                }
                            }

                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                            try
                            {
                                // Unload failures are swallowed; unloaded is still set, which
                                // makes the next export reinitialise the instance.
                                LANLETRAEstrattoreDataAccess.UnloadDLL();
                            }
                            catch
                            {

                            }
                            Instance.unloaded = true;

                            return;
						}
						else if (StatoEstrazione.statoProgresso == 0)
						{
							// Idle from the server resets the bar, persists 0 and stops polling
							// without changing the status or the message.
							conf.openConfiguration();
							ExtractionStatusPercentage = 0;
							Instance.STATOPROGRESSO = StatoEstrazione.statoProgresso;
							conf.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", StatoEstrazione.statoProgresso.ToString());
							conf.SaveConfiguration();
							_timer.Stop();

							return;
						}

						// While running, stato is the server's percentage: the progress bar runs
						// from 0 to 100.
						ExtractionStatusPercentage = StatoEstrazione.stato;
						conf.openConfiguration();
						conf.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", StatoEstrazione.statoProgresso.ToString());
						conf.SaveConfiguration();
						Instance.STATOPROGRESSO = StatoEstrazione.statoProgresso;

						if (_timer.Enabled)
						{
							_timer.Start();
						}
					}
				}));
			};
			// The status is set before the first tick, and the first tick arrives 4 seconds after
			// Start.
			LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Downloading;
			_timer.Start();
		}

		private void LANLETRA_AnnullaButton_Click(object sender, RoutedEventArgs e)
		{
			if (LANLETRA_CurrentStatus == LANLETRA_StatusEnum.Downloading)
			{
				// The stop call's result is not checked here: after the user confirms, the timer
				// is stopped and the keys are reset whatever the server answers.
				if (MessageBox.Show(Properties.Resources.CONFERMA_ANNULLAMENTO_ESTRAZIONE, Properties.Resources.DIALOGO_DI_CONFERMA, MessageBoxButton.YesNo, MessageBoxImage.Question) ==
					MessageBoxResult.Yes)
				{
					Mouse.OverrideCursor = Cursors.Wait;
					LANLETRAEstrattoreDataAccess.StopEstrazioneLANLETRA(Instance.LoggedUser.IdCentro.Value);
					_timer.Stop();
					Impostazioni.ConfigurationSettings conf = new Impostazioni.ConfigurationSettings();

					conf.openConfiguration();
					ExtractionStatusPercentage = 0;
					LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Empty;
					LANLETRA_Message = Properties.Resources.LANLETRA_MESSAGE_4;
					Instance.INSTANCEID = "";
					Instance.STATOPROGRESSO = 0;

					// These are the same persisted keys the failure branch in GetStatus clears, so
					// a cancel and a server failure leave identical saved state.
					conf.writeCustomKey("INSTANCEID", "INSTANCEID", "");
					conf.writeCustomKey("STATOPROGRESSO", "STATOPROGRESSO", "0");
					conf.SaveConfiguration();
					ExtractionStatusPercentage = 0;
					LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Empty;
					LANLETRA_Message = Properties.Resources.LANLETRA_MESSAGE_4;

					btnQuestionario.Visibility = Visibility.Hidden;

					Mouse.OverrideCursor = null;
				}
			}
		}

		private void LANLETRA_Questionario_Click(object sender, RoutedEventArgs e)
		{
			// The dialog edits a clone, so closing it without a true result leaves the page's
			// Survay unchanged. A null Survay opens the dialog with null.
			Win_LANLETRA_QuestionarioCentro QuestionarioCentro = new Win_LANLETRA_QuestionarioCentro(Survay != null ? LANLETRAHelper.Clone(Survay) : null);
			bool? result = QuestionarioCentro.ShowDialog();

			if (result.HasValue && result.Value)
			{
				Survay = QuestionarioCentro.Survay;
			}

		}

		/// <summary>
		/// Manual save path, doing the same download as the automatic save after completion. On
		/// failure the message shows the exception text.
		/// </summary>
		private void LANLETRA_SalvaButton_Click(object sender, RoutedEventArgs e)
		{
			// Salvataggio file LANLETRA
			try
			{
				using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
				{
					if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && !String.IsNullOrWhiteSpace(dlg.SelectedPath))
					{
						string filePath = Path.Combine(dlg.SelectedPath, "EstrazioneFileLANLETRA.lanletra");

						Mouse.OverrideCursor = Cursors.Wait;
						LANLETRAEstrattoreDataAccess.GetFileLANLETRA(Instance.LoggedUser.IdCentro.Value, filePath);

						LANLETRA_CurrentStatus = LANLETRA_StatusEnum.Saved;
						LANLETRA_FilePath = filePath;
						LANLETRA_Message = Properties.Resources.LANLETRA_MESSAGE_5;
						Mouse.OverrideCursor = null;
					}
				}
			}
			catch (Exception ex)
			{
				LANLETRA_Message = "Salvataggio non riuscito: " + ex.Message;
			}
		}

		private void TextBox_CodiceLANLETRACentro_LostFocus(object sender, RoutedEventArgs e)
		{
			if (sender is TextBox txt)
			{
				// The server is updated only when the text differs from the cached code, using a
				// case-sensitive, culture-aware comparison.
				if (string.Compare(Instance.LoggedUser.CodiceLANLETRACentro, txt.Text) != 0)
				{
					if (Instance.LoggedUser.IdCentro.HasValue)
					{
						LANLETRAEstrattoreDataAccess.SetCodiceLANLETRA(Instance.LoggedUser.IdCentro.Value, txt.Text);
					}
				}
			}
		}

		private void dpDataA_DateSelected(object sender, CommonControls.CustomControls.DateSelectedEventArgs e)
		{
			DateTime? dateSelected = dpDataA.SelectedDate;
			DateTime? selectedStartDate = dtpInizio.SelectedDate;
			// If either date is null the lifted comparison is false, so the else branch runs. The
			// start button is re-enabled only when a questionnaire exists; equal dates are
			// accepted.
			if (dateSelected < selectedStartDate)
			{
				MessageBoxEx.Show("Attenzione: è stata impostata una data di inizio estrazione successiva alla data di fine estrazione!");
				btnStartEstrazione.IsEnabled = false;
			}
			else
			{
				if (Survay != null)
					btnStartEstrazione.IsEnabled = true;
			}
		}

		private void dtpInizio_DateSelected(object sender, CommonControls.CustomControls.DateSelectedEventArgs e)
		{
			DateTime? selectedEndDate = dpDataA.SelectedDate;
			DateTime? dateSelected = dtpInizio.SelectedDate;
			// Mirror of the end-date check: a start after the end disables the start button, and
			// the same null and Survay rules apply.
			if (dateSelected > selectedEndDate)
			{
				MessageBoxEx.Show("Attenzione: è stata impostata una data di inizio estrazione successiva alla data di fine estrazione!");
				btnStartEstrazione.IsEnabled = false;
			}
			else
			{
				if (Survay != null)
					btnStartEstrazione.IsEnabled = true;
			}
		}
	}
}
