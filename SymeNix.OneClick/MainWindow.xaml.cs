/*
 * Hosts the application's main window, which shows pages chosen by the shared content navigator in
 * three frames (main, left and right) and keeps the user session alive. The constructor wires the
 * navigator events and asks for the first page, the main page on an external run and the login
 * page otherwise; Loaded then hooks closing and the authentication check. Navigation is vetoed
 * while the main page refuses to be left, and change notices from one page are passed on to the
 * other shown pages at idle priority. The authentication check pings or validates the OAuth token,
 * asking for the password again or shutting down after too long without requests. A full-screen
 * toggle saves and restores the window geometry through the four last-state fields.
 */
namespace SymeNix.OneClick
{
  using System;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Threading;

  using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
  using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
  using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
  using static SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances;

  using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti;
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utils;
  using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
  using SymeNix.OneClick.Properties;

  using System.ComponentModel;
  using System.IO;

  using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls;
  using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;


  public partial class MainWindow : Window
  {
    /// <summary>
    /// Same object as Instance.ContentNavigator, kept so the constructor can request the first
    /// page.
    /// </summary>
    private ContentNavigator _contentNavigator;

    /// <summary>
    /// _lastHeight, _lastWidth, _lastPosition and _lastState hold the windowed geometry captured
    /// when entering full screen, and are read back only when leaving it.
    /// </summary>
    private double _lastHeight;

    private double _lastWidth;

    private Point _lastPosition;

    private WindowState _lastState;


    /// <summary>
    /// Initializes a new instance of the <see cref="MainWindow" /> class.
    /// </summary>
    public MainWindow()
    {

      this.InitializeComponent();
      // Set before any page is shown, because message boxes such as the ones in CheckToken and
      // OpenManuale_Click use it as their title.
      Instance.ApplicationName = Properties.Resources.APPLICATION_NAME;
      _contentNavigator = Instance.ContentNavigator;
      // The handlers are attached before the first GotoPage below, so the first page request goes
      // through the same handlers as later ones.
      Instance.ContentNavigator.OnNavigateTo += this.ContentNavigator_OnNavigateTo;
      Instance.ContentNavigator.OnRequestToNavigate += this.ContentNavigator_OnRequestToNavigate;
      Instance.ContentNavigator.OnDispatchChanges += this.ContentNavigator_OnDispatchChanges;
      // Published so CheckToken can search the open windows for an existing WinEnterPassword.
      Instance.WindowsContainer = WindowsContainer;
      Loaded += MainWindow_Loaded;
      if (Instance.ExternalRun)
      {
        // An external run (user and token given by the host) goes straight to the main page, while
        // a normal run starts at the login page.
        _contentNavigator.GotoPage(null, Pages.MainPage, Pages.None, Pages.None);
      }
      else
      {
        _contentNavigator.GotoPage(null, Pages.LoginPage, Pages.None, Pages.None);
      }

      //get rid of keyboard command bindings for back and forward operations, just because I don't want this navigation system
      NavigationCommands.BrowseBack.InputGestures.Clear();
      NavigationCommands.BrowseForward.InputGestures.Clear();
      // Refresh loses its default gestures too, so F5 does not reload frame content.
      NavigationCommands.Refresh.InputGestures.Clear();
    }


    #region Private methods

    #region Event handlers

    private void MainWindow_Loaded(object sender, RoutedEventArgs e)
    {
      try
      {
        // Closing is hooked only here, so a window closed before it has loaded skips the unload
        // logic in MainWindow_Closing.
        Closing += MainWindow_Closing;
        Instance.NotifyArea = NotifyArea;
        // Each raise of OnAuthCheck runs CheckAuth.
        Instance.OnAuthCheck += (s, ev) => CheckAuth();
      }
      catch (ThrownException ex)
      {
        MessageBoxEx.ShowError(ex);
        // A failure during setup shows the error and then closes the window.
        Close();
      }
      catch (Exception ex)
      {
        MessageBoxEx.ShowError(new ThrownException("Errore durante il caricamento dell'applicazione", ex));
        Close();
      }
    }

    /// <summary>
    /// Handles the Closing event of the MainWindow window.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
    private void MainWindow_Closing(object sender, CancelEventArgs e)
    {
      try
      {
        // Closing is cancelled while the main page reports it cannot be left; pages that do not
        // implement ICheckCanLeavePage never block closing.
        if (MainFrame.Content is ICheckCanLeavePage && (!(MainFrame.Content as ICheckCanLeavePage).CanLeavePage()))
        {
          e.Cancel = true;
          return;
        }

        // The DLL is unloaded only when STATOPROGRESSO is not 1 and it has not already been
        // unloaded. Errors here are shown but never cancel the close.
        if (Instance.STATOPROGRESSO != 1)
        {
          if (!Instance.unloaded)
          { DataAccess.UnloadDLL(); }
        }
      }
      catch (ThrownException ex)
      {
        MessageBoxEx.ShowError(ex);
      }
      catch (Exception ex)
            {
              MessageBoxEx.ShowError(new ThrownException("Errore durante il caricamento dell'applicazione", ex));
            }
    }

    private void Frame_ContentRendered(object sender, EventArgs e)
    {
      // Clears the wait cursor that ContentNavigator_OnNavigateTo set, once the new content has
      // been rendered.
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Passes a change raised by one page to the pages in the other frames, skipping empty frames
    /// and the page that raised it.
    /// </summary>
    private void ContentNavigator_OnDispatchChanges(object sender, DispatchChangesEventArgs e)
    {
      if (MainFrame.Content != null && MainFrame.Content != sender)
      {
        // The content is copied into a local, so the deferred call reaches the page shown now even
        // if the frame navigates before the call runs.
        object mainContent = MainFrame.Content;
        // ContextIdle delays delivery until the dispatcher has finished higher-priority work such
        // as layout and rendering.
        Dispatcher.BeginInvoke((Action)(() =>
        {
          (mainContent as BasePage).OnReceiveChanges(sender, e);
        }), DispatcherPriority.ContextIdle);
      }

      if (RightFrame.Content != null && RightFrame.Content != sender)
      {
        object rightContent = RightFrame.Content;
        Dispatcher.BeginInvoke((Action)(() =>
        {
          (rightContent as BasePage).OnReceiveChanges(sender, e);
        }), DispatcherPriority.ContextIdle);
      }

      if (LeftFrame.Content != null && LeftFrame.Content != sender)
      {
        object leftContent = LeftFrame.Content;
        Dispatcher.BeginInvoke((Action)(() =>
        {
          (leftContent as BasePage).OnReceiveChanges(sender, e);
        }), DispatcherPriority.ContextIdle);
      }
    }

    private void ContentNavigator_OnRequestToNavigate(object sender, ContentNavigationEventArgs e)
    {
      // The veto applies only while a user is logged in and not logging out, so before login or
      // during logout navigation is never blocked.
      if (MainFrame.Content is ICheckCanLeavePage && (Instance.LoggedUser != null && (!Instance.LoggedUser.Logout) && (!(MainFrame.Content as ICheckCanLeavePage).CanLeavePage())))
      {
        e.CancelNavigation = true;
      }
    }

    private void ContentNavigator_OnNavigateTo(object sender, ContentNavigationEventArgs e)
    {
      // Reset by Frame_ContentRendered, or at the end of this method when no frame changes.
      Mouse.OverrideCursor = Cursors.Wait;
      if (e.IsToPageChanged)
      {
        // Back history is cleared before each navigation, and the page is told which frame hosts
        // it through its MainFrame property, which the left and right pages use as well.
        ClearFrame(MainFrame);
        if (e.ToPage != null)
        {
          e.ToPage.MainFrame = MainFrame;
        }

        MainFrame.Navigate(e.ToPage);
      }

      if (e.IsLeftPageChanged)
      {
        ClearFrame(LeftFrame);
        if (e.LeftPage != null)
        {
          e.LeftPage.MainFrame = LeftFrame;
        }
        LeftFrame.Navigate(e.LeftPage);
      }

      if (e.IsRightPageChanged)
      {
        ClearFrame(RightFrame);
        if (e.RightPage != null)
        {
          e.RightPage.MainFrame = RightFrame;
        }
        RightFrame.Navigate(e.RightPage);
      }

      // If only the right page changed, for example, the wait cursor stays until
      // Frame_ContentRendered fires.
      if (!e.IsRightPageChanged && !e.IsLeftPageChanged && !e.IsToPageChanged)
      {
        Mouse.OverrideCursor = null;
      }
    }

    private void ClearFrame(Frame frame)
    {
      if (frame.CanGoBack || frame.CanGoForward)
      {
        // RemoveBackEntry returns null once the back stack is empty, so this loop removes every
        // back entry; forward entries are not touched by it.
        for (var entry = frame.RemoveBackEntry(); entry != null; entry = frame.RemoveBackEntry())
        {
        }
      }
    }

    #endregion

    private void CheckAuth()
    {
      // Without OAuth only a ping is sent; with OAuth the idle time and token expiry are checked.
      if (!Instance.VersioneOAuth)
      {
        this.RunAsync(() => CommonControlsDataAccess.Ping());
      }
      else
      {
        this.RunAsync(CheckToken);
      }
    }

    private void CheckToken()
    {
      OAuth token = Instance.LoggedUser.OAuth;
      if (token != null)
      {
        // Idle limit in minutes: 60 on a normal run, 360 on an external run. With a last request
        // at 09:00 on a normal run, a check at 10:00 or later counts as expired.
        double _requestTime = -60;
        if (Instance.ExternalRun)
        {
          _requestTime = -360;
        }
        if (Instance.LoggedUser.LastRequest <= DateTime.Now.AddMinutes(_requestTime))
        {
          // Reset before prompting, so the next check does not count the same idle period again.
          Instance.LoggedUser.LastRequest = DateTime.Now;
          if (Instance.ExternalRun)
          {
            // An external run cannot log in again here, so the user is told to restart the
            // application and the process shuts down.
            MessageBox.Show("Sessione scaduta. Per continuare ad utilizzare questo applicativo è necessario avviarlo nuovamente da MetaClinic.", Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Warning);
            if (!Instance.unloaded)
            { DataAccess.UnloadDLL(); }
            Application.Current.Shutdown();
            return;
          }
          else
          {
            // If a password dialog is already open, no second one is shown and the code goes on to
            // the token expiry check.
            if (!Instance.WindowsContainer.OpenWindows.ToList().Where(x => x is WinEnterPassword).Any())
            {
              new WinEnterPassword(Instance.LoggedUser, true).ShowDialog();
              if (Instance.LoggedUser.Logout  && Instance.STATOPROGRESSO != 1)
              {
                if (!Instance.unloaded)
                { DataAccess.UnloadDLL(); }
              }

              // After the dialog closes, the token refresh below is skipped for this check.
              return;
            }
          }
        }

        // Refreshes within five minutes of expiry, with the server clock offset added to the
        // current UTC time. With ExpiresOn at 12:00 UTC the refresh starts from 11:55 at offset 0,
        // or from 11:53 at offset 2.
        if (token.ExpiresOn.HasValue && ((token.ExpiresOn.Value.AddMinutes(-5)) <= DateTime.UtcNow.AddMinutes(Instance.LoggedUser.OAuth.minutesSpanFromServer)))
        {
          Instance.RestManager.RefreshToken();
        }
      }
    }

    private void Menu_OnAutoHideChanged(object sender, EventArgs e)
    {
      try
      {
        if (Equals(sender, menuPanelButton))
        {
          // The menu button sits in row 1 when auto-hidden and in row 0 otherwise; the info button
          // uses row 1 or row 2.
          Grid.SetRow(menuPanelButton, menuPanelButton.AutoHide ? 1 : 0);
        }
        else if (Equals(sender, infoPanelButton))
        {
          Grid.SetRow(infoPanelButton, infoPanelButton.AutoHide ? 1 : 2);
        }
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

    private void FullScreen_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.SwitchFullScreen();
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

    private void OpenManuale_Click(object sender, RoutedEventArgs e)
    {
      // The manual is looked for in the folder of the running executable; a missing file gives a
      // warning and no exception.
      string exeFolder = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
      string appFolder = exeFolder + "\\Manuale Utente_OneClick.pdf";
      if (File.Exists(appFolder))
      {
        System.Diagnostics.Process.Start(appFolder);
      }
      else
      {
        MessageBoxEx.Show("Manuale non trovato.", Instance.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Warning);
      }
    }


    private void SwitchFullScreen()
    {
      // WindowStyle.None marks full-screen mode, so each call toggles between the two modes.
      if (WindowStyle != WindowStyle.None)
      {

        _lastPosition = this.PointToScreen(new Point(0, 0));
        _lastHeight = this.Height;
        _lastWidth = this.Width;
        _lastState = this.WindowState;
        this.Topmost = true;
        // Full screen covers the primary screen only, whatever screen the window was on.
        this.Width = SystemParameters.PrimaryScreenWidth;
        this.Height = SystemParameters.PrimaryScreenHeight;
        this.Top = 0;
        this.Left = 0;
        // The state is set to Normal because explicit size and position do not apply while the
        // window is maximized.
        this.WindowState = WindowState.Normal;
        this.WindowStyle = WindowStyle.None;
        this.ResizeMode = ResizeMode.NoResize;
        this.menuPanelButton.AutoHide = true;
        this.infoPanelButton.AutoHide = true;
      }
      else
      {
        this.WindowStyle = WindowStyle.SingleBorderWindow;
        // Saved state, size and position are restored after the border and resize mode come back.
        this.WindowState = _lastState;
        this.ResizeMode = ResizeMode.CanResize;
        this.Topmost = false;
        this.Width = _lastWidth;
        this.Height = _lastHeight;
        this.Left = _lastPosition.X;
        this.Top = _lastPosition.Y;
        this.menuPanelButton.AutoHide = false;
        this.infoPanelButton.AutoHide = false;
      }
    }

    #endregion
  }
}
