using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
	/// <summary>
	/// Classe che si occupa di spostare su un layer superiore, ai margini della finestra,
	/// tutte le finestre aperte dall'applicativo, così da evitare di avere problemi con la
	/// griglia principale dal punto di vista di Occlusion e refresh durante l'apertura e la chiusura delle finestre
	/// </summary>
	[TemplatePart(Name = "PART_OpacityBorder", Type = typeof(Border))]
	[TemplatePart(Name = "PART_ContentCanvas", Type = typeof(Canvas))]
	public class WindowsContainer : ContentControl
	{
		/// <summary>
		/// Set from the template part and stays null if the template has no PART_ContentCanvas.
		/// Fades and centring use it.
		/// </summary>
		private Canvas m_MainCanvas;
		/// <summary>
		/// Holds every dialog currently hosted here. Its count decides whether the overlay is shown
		/// and whether the main window may close.
		/// </summary>
		private readonly List<BaseStandardWindow> m_OpenWindows = new List<BaseStandardWindow>();

		public List<BaseStandardWindow> OpenWindows { get { return m_OpenWindows; } }

		public static readonly DependencyProperty MaskBackgroundProperty =
			DependencyProperty.Register("MaskBackground", typeof(Brush), typeof(WindowsContainer), new PropertyMetadata(Brushes.Black));

		public Brush MaskBackground
		{
			get { return (Brush)GetValue(MaskBackgroundProperty); }
			set { SetValue(MaskBackgroundProperty, value); }
		}

		public static readonly DependencyProperty MaskOpacityProperty =
			DependencyProperty.Register("MaskOpacity", typeof(Double), typeof(WindowsContainer), new PropertyMetadata(0.6));

		public Double MaskOpacity
		{
			get { return (Double)GetValue(MaskOpacityProperty); }
			set { SetValue(MaskOpacityProperty, value); }
		}

		static WindowsContainer()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowsContainer), new FrameworkPropertyMetadata(typeof(WindowsContainer)));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The overlay starts collapsed each time the template is applied. AddWindow makes it
			// visible with the first dialog.
			Visibility = System.Windows.Visibility.Collapsed;
			m_MainCanvas = GetTemplateChild("PART_ContentCanvas") as Canvas;

			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				// Registrazione evento di chiusura dell'applicazione principale
				// Occorre chiudere tutte le finestre prima di chiudere l'applicazione (alla chiusura dell'applicazione, queste userebbero elementi inesistenti
				// che restituirebbero in molti cosi NULL con susseguente crash)
				Application.Current.MainWindow.Closing += MainWindow_Closing;
			}
		}

		/// <summary>
		/// Gestione chiusura dell'applicazione principale.
		/// Se ci sono finestre aperte, quest'ultima viene annullata per evidenziare l'anomalia
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainWindow_Closing(object sender, CancelEventArgs e)
		{
			// Closing the main window is cancelled while any dialog is open, and a warning is
			// shown instead.
			if (m_OpenWindows.Count > 0)
			{
				Instances.Instance.NotifyArea.ShowMessage(ConfigurationManager.AppSettings["ApplicationName"], "Prima di chiudere l'applicazione è necessario chiudere tutte le finestre", NotifyControl.NotifyMessage.IconTypes.Warning);
				e.Cancel = true;
			}
			else
			{
				// The handler is removed only when closing is allowed, so a cancelled close keeps
				// the guard in place for the next attempt.
				Application.Current.MainWindow.Closing -= MainWindow_Closing;
			}
		}

		/// <summary>
		/// Adding the first window shows the overlay and fades the canvas in. Later windows add no
		/// extra fade. A window added twice is listed twice.
		/// </summary>
		public void AddWindow(BaseStandardWindow Window)
		{
			m_OpenWindows.Add(Window);
			if (Visibility != System.Windows.Visibility.Visible || m_OpenWindows.Count == 1)
			{
				Visibility = System.Windows.Visibility.Visible;
				FrameworkElementExtensions.FadeIn(m_MainCanvas, Instances.Instance.FadeDuration);
			}
		}

		/// <summary>
		/// Remove takes out one occurrence only. The overlay collapses after the fade-out once the
		/// list is empty.
		/// </summary>
		public void RemoveWindow(BaseStandardWindow Window)
		{
			m_OpenWindows.Remove(Window);
			if (m_OpenWindows.Count == 0)
			{
				FrameworkElementExtensions.FadeOut(m_MainCanvas, Instances.Instance.FadeDuration, () =>
					{
						if (m_OpenWindows.Count == 0) Visibility = System.Windows.Visibility.Collapsed;
					});
			}
		}

		/// <summary>
		/// Ricentro la finestra (evitando chiamate dispatcher inutili...)
		/// </summary>
		public void Window_Loaded(object sender, RoutedEventArgs e)
		{
			var win = sender as BaseStandardWindow;
			if (win != null)
			{
				// Centres the dialog on the canvas using measured sizes. For example, a 1000-wide
				// canvas and a 400-wide window give a left offset of 300.
				Canvas.SetLeft(win, (m_MainCanvas.ActualWidth - win.ActualWidth) / 2);
				Canvas.SetTop(win, (m_MainCanvas.ActualHeight - win.ActualHeight) / 2);

				//unregister event
				win.Loaded -= Window_Loaded;
			}

			// Ripristinare cursore normale (viene usato per segnalare le dialog eseguite con il pulsante sinistro del mouse)
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Chiusura di tutte le finestre
		/// </summary>
		public void CloseAllWindows()
		{
			// Each window is closed with true. This code does not remove it from the list, so the
			// count afterwards depends on Close calling RemoveWindow.
			m_OpenWindows.ForEach(win => win.Close(true));

			// si suppone che se non ci sono finestre aperte e la win precedente è un contenitore valido, 
			// lui abbia ancora la visibiità a visibile... per esempio una dataGrid che nasconde 
			// i propri pannelli lasciando il contenitore visibile...
			if (m_OpenWindows.Count == 0) Visibility = System.Windows.Visibility.Collapsed;
		}
	}
}
