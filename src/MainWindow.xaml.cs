/*
 * Hosts the application's main window: it places the injected web view, document translation
 * control and menu bar into the XAML layout, then subscribes to event-bus messages and view-model
 * request streams that show, minimize or switch pages, collecting those subscriptions in one
 * CompositeDisposable. Window state is mirrored both ways with the state view model: StateChanged
 * writes into it, and WindowState property changes on the main view model read it back. Settings
 * and About appear as overlays that hide the web view grid, while the other pages select a tab.
 * Closing is always cancelled; the window hides instead unless the application is shutting down.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Presentation;
using DeepL.Utilities.Scheduling;
using DeepL.ViewModels;
using DeepL.ViewModels.MainWindow;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.Messages;
using DeepL.ViewModels.Onboarding.Display;
using DeepL.ViewModels.SavedTranslations;
using DeepL.ViewModels.SavedTranslations.Display;
using DeepL.ViewModels.Settings;
using DeepL.Views.About;
using DeepL.Views.DocumentTranslation;
using DeepL.Views.MainWindow.Overlay;
using DeepL.Views.Notifications;
using DeepL.Views.Translator;
using DeepL.Views.Ui.Controls;
using DeepL.Views.UserSettings;

namespace DeepL.Views.MainWindow
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public sealed partial class MainWindow : IDisposable, INotification, IOverlayContainer
  {
    private readonly IEventPublisher events;
    private readonly IShutdown shutdown;
    private readonly IDisplayOnboardingDocTrans displayOnboardingDocTrans;
    private readonly AboutControl aboutControl;
    private readonly SettingsControl settingsControl;
    private readonly MainWindowViewModel mainWindowViewModel;
    private readonly IMainWindowStateViewModel mainWindowStateViewModel;
    private readonly ILogger logger;
    /// <summary>
    /// Holds every subscription made in the constructor so Dispose can release them together.
    /// </summary>
    private readonly CompositeDisposable disposables = new CompositeDisposable();
    /// <summary>
    /// Lets Dispose release the subscriptions only on its first call.
    /// </summary>
    private bool isDisposed;

    public MainWindow(
      MainWindowViewModel mainWindowViewModel,
      IMainWindowStateViewModel mainWindowStateViewModel,
      ISavedTranslationsViewModel savedTranslationsViewModel,
      WebView webView,
      AboutControl aboutControl,
      MenuBarControl menuBarControl,
      SettingsControl settingsControl,
      DocumentTranslateControl documentTranslateControl,
      IHaveMainScheduler haveMainScheduler,
      IEventAggregator events,
      IShutdown shutdown,
      ILogger logger,
      IObserveMainWindowRequests observeMainWindowRequests,
      IDisplayOnboardingDocTrans displayOnboardingDocTrans,
      IObserveDisplaySavedTranslations observeDisplaySavedTranslations,
      ISettings settings,
      ViewModels.SleepMode.ISleepModeViewModel sleepModeViewModel,
      ISettingsVersionChecker versionChecker)
    {
      this.events = events;
      this.shutdown = shutdown;
      this.displayOnboardingDocTrans = displayOnboardingDocTrans;
      this.aboutControl = aboutControl;
      this.settingsControl = settingsControl;
      this.mainWindowViewModel = mainWindowViewModel;
      this.mainWindowStateViewModel = mainWindowStateViewModel;
      this.logger = logger;
      // Must run before the named elements WebViewGrid, NotificationPresenter, DocTranslateTabItem
      // and MenuBarControl are touched, since it creates them.
      InitializeComponent();
      DataContext = mainWindowViewModel;
      NotificationPresenter.NotificationsViewModel = mainWindowViewModel.NotificationsViewModel;

      // The web view is told its container grid before it is added to that grid's children.
      webView.SetContainer(WebViewGrid);
      WebViewGrid.Children.Add(webView);

      documentTranslateControl.Margin = new Thickness(-10, 0, 0, 0);
      DocTranslateTabItem.Content = documentTranslateControl;

      MenuBarControl.Content = menuBarControl;

      // Files dropped on the window are handed to the main view model, which acts as the drop
      // acceptor.
      new FileDragBehavior { Acceptor = mainWindowViewModel }.Attach(this);

      KeyDown += OnKeyDown;

      // Only TranslateFile events that ask to show the window are handled, on the main scheduler;
      // the opened-by-document statistic is published only when the window was not yet visible.
      events.Observe<TranslateFile>()
        .Where(e => e.ShowMainWindow)
        .ObserveOn(haveMainScheduler.MainScheduler)
        .Subscribe(e =>
        {
          if (Visibility != Visibility.Visible)
          {
            mainWindowViewModel.PublishOpenedByDocumentStatistic();
          }

          DisplayWindow(MainWindowPage.None);
        })
        .DisposeLaterBy(disposables);

      events.Observe<ShowWindow>()
        .ObserveOn(haveMainScheduler.MainScheduler)
        .Subscribe(_ => DisplayWindow(MainWindowPage.None))
        .DisposeLaterBy(disposables);

      // Page-switch and minimize requests have no ObserveOn, so their handlers run on whichever
      // thread emits the request.
      observeMainWindowRequests.ObserveMainWindowPageSwitchRequest
        .Subscribe(ShowMainWindowPage)
        .DisposeLaterBy(disposables);

      observeMainWindowRequests.ObserveMinimizeMainWindowRequest
        .Subscribe(_ => MinimizeWindow())
        .DisposeLaterBy(disposables);

      observeMainWindowRequests.ObserveDisplayMainWindowRequest
        .ObserveOn(haveMainScheduler.MainScheduler)
        .Subscribe(DisplayWindow)
        .DisposeLaterBy(disposables);

      // Any mouse movement over the window is reported to the view model as user activity.
      Observable.FromEventPattern(this, nameof(MouseMove))
        .Subscribe(_ =>
        {
          mainWindowViewModel.SignalActivity();
        })
        .DisposeLaterBy(disposables);

      // If the onboarding quick tip is not shown on render, a further subscription retries it each
      // time the window's visibility changes to Visible.
      Observable.FromEventPattern(this, nameof(ContentRendered))
        .Subscribe(e =>
        {
          var showOnboardingQuicky = mainWindowViewModel.ShowOnboardingQuickyIfNeeded();

          if (!showOnboardingQuicky)
          {
            Observable.FromEventPattern(this, nameof(IsVisibleChanged))
              .Where(_ => Visibility == Visibility.Visible)
              .Subscribe(_ => mainWindowViewModel.ShowOnboardingQuickyIfNeeded())
              .DisposeLaterBy(disposables);
          }
        })
        .DisposeLaterBy(disposables);

      // The settings version check runs only if the window is already visible when its content is
      // rendered.
      Observable.FromEventPattern(this, nameof(ContentRendered))
        .Subscribe(_ =>
        {
          if (Visibility == Visibility.Visible)
          {
            versionChecker.CheckVersionAndShowDialog(settings.Version);
          }
        })
        .DisposeLaterBy(disposables);
      
      // After a wake-up from sleep mode, a layout pass is forced on the main scheduler.
      sleepModeViewModel.ObserveWakeUp
        .ObserveOn(haveMainScheduler.MainScheduler)
        .Subscribe(_ => UpdateLayout())
        .DisposeLaterBy(disposables);

      // With the saved translations tab available, that tab is selected; otherwise list mode
      // widens MinWidth by the saved translations minimum, e.g. a base of 400 plus 300 gives 700,
      // and selects the translator tab, while other modes reset MinWidth to the base.
      observeDisplaySavedTranslations.ObserveDisplaySavedTranslationRequests
        .ObserveOnDispatcher()
        .Subscribe(displayMode =>
        {
          if (mainWindowViewModel.IsSavedTranslationsTabVisible)
          {
            ShowMainWindowPage(MainWindowPage.SavedTranslationsTab);
          }
          else
          {
            MinWidth = displayMode == SavedTranslationsDisplayMode.List
              ? MainWindowViewModel.MinWidth + savedTranslationsViewModel.DefaultMinWindowWidth
              : MainWindowViewModel.MinWidth;

            if (displayMode == SavedTranslationsDisplayMode.List)
            {
              ShowMainWindowPage(MainWindowPage.TranslatorTab);
            }
          }
        })
        .DisposeLaterBy(disposables);

      // Applies the view model's stored state once, so the window starts in it before any change
      // notification arrives.
      StateChanged += OnStateChanged;
      mainWindowViewModel.PropertyChanged += OnViewModelPropertyChanged;
      UpdateWindowState();

      // The window procedure hook needs the window handle, which exists only once
      // SourceInitialized has been raised.
      SourceInitialized += OnSourceInitialized;
    }

    private void OnStateChanged(object sender, EventArgs e)
    {
      // Any WPF state other than Minimized or Maximized is stored as Normal.
      mainWindowStateViewModel.WindowState = WindowState switch
      {
        System.Windows.WindowState.Minimized => WindowStateViewModel.Minimized,
        System.Windows.WindowState.Maximized => WindowStateViewModel.Maximized,
        _ => WindowStateViewModel.Normal
      };
    }

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only the WindowState property is acted on; the value is then read from the state view
      // model.
      if (e.PropertyName == nameof(MainWindowViewModel.WindowState))
      {
        UpdateWindowState();
      }
    }

    private void UpdateWindowState()
    {
      // Unmatched view-model states fall back to Normal.
      WindowState = mainWindowStateViewModel.WindowState switch
      {
        WindowStateViewModel.Minimized => System.Windows.WindowState.Minimized,
        WindowStateViewModel.Maximized => System.Windows.WindowState.Maximized,
        _ => System.Windows.WindowState.Normal
      };
    }

    protected override void
      OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);

      // Width and height are separate properties, so a resize that changes both publishes two
      // WindowResized events.
      if (e.Property == ActualHeightProperty ||
          e.Property == ActualWidthProperty)
      {
        events.Publish(new WindowResized(ActualWidth, ActualHeight));
      }
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        // Marked handled so Escape does not reach other handlers once the window is hidden.
        e.Handled = true;
        HideWindow();
      }
    }

    private void ShowMainWindowPage(MainWindowPage mainWindowPage)
    {
      // None means "no page change" and is ignored.
      if (mainWindowPage == MainWindowPage.None)
      {
        return;
      }

      var overlay = mainWindowPage switch
      {
        MainWindowPage.SettingsTab => settingsControl,
        MainWindowPage.AboutTab => aboutControl,
        _ => null as IOverlay
      };

      // Overlay pages return early, leaving the selected tab unchanged behind the overlay.
      if (overlay != null)
      {
        ShowOverlay(overlay);

        return;
      }

      // Any open overlay is closed before a tab is selected, so the web view grid becomes visible
      // again.
      HideOverlay();

      if (mainWindowPage == MainWindowPage.DocumentTranslationTab)
      {
        mainWindowViewModel.HasDocumentTranslationOnboardingBeenShown = true;
      }

      // Pages without a tab mapping keep the currently selected tab.
      mainWindowStateViewModel.SelectedTab = mainWindowPage switch
      {
        MainWindowPage.DocumentTranslationTab => MainWindowTab.DocumentTranslationTab,
        MainWindowPage.TranslatorTab => MainWindowTab.TranslatorTab,
        MainWindowPage.SavedTranslationsTab => MainWindowTab.SavedTranslationsTab,
        _ => mainWindowStateViewModel.SelectedTab
      };
    }

    private void DisplayWindow(MainWindowPage mainWindowPage)
    {
      if (mainWindowPage != MainWindowPage.None)
      {
        ShowMainWindowPage(mainWindowPage);
      }

      // Restore path runs when the window is hidden or minimized; an already visible window is
      // only activated and raised.
      if (Visibility != Visibility.Visible || WindowState == System.Windows.WindowState.Minimized)
      {
        var wasUnfocused = !IsFocused;
        // Stays null when the window was minimized, so the deferred step restores it to Normal; a
        // hidden maximized window is restored as Maximized.
        WindowState? oldWindowState = null;

        // An unfocused window is first minimized and hidden, then made visible again in the
        // dispatcher step after the restore command.
        if (wasUnfocused)
        {
          if (WindowState != System.Windows.WindowState.Minimized)
          {
            oldWindowState = WindowState;
          }

          WindowState = System.Windows.WindowState.Minimized;
          Visibility = Visibility.Hidden;
        }

        try
        {
          SystemCommands.RestoreWindow(this);

          // Queued on the dispatcher, so it runs after this method returns rather than inside the
          // restore call.
          Dispatcher.InvokeAsync(() =>
          {
            if (wasUnfocused)
            {
              WindowState = oldWindowState ?? System.Windows.WindowState.Normal;
              Visibility = Visibility.Visible;
            }

            try
            {
              // Setting Topmost before Show and Activate raises the window above others; the
              // finally block clears it so it does not stay on top.
              Topmost = true;
              Show();
              Activate();
              Focus();
            }
            catch (Exception e)
            {
              logger.Warning("Exception during restoring the windows state: {Exception}", e);
            }
            finally
            {
              Topmost = false;
            }
          });
        }
        catch (Exception e)
        {
          // Failures from RestoreWindow or queuing the dispatcher work are logged, not rethrown.
          logger.Warning("Exception during displaying main window page: {Exception}", e);
        }
      }
      else
      {
        Activate();
        // Toggling Topmost on and off raises an already visible window to the front without
        // leaving it always on top.
        Topmost = true;
        Topmost = false;
      }
    }

    public void ShowOverlay(IOverlay overlay)
    {
      // Closes any current overlay first so its OnHide runs before the new overlay is navigated
      // to.
      HideOverlay();
      OverlayFrame.Navigate(overlay);
      WebViewGrid.Visibility = Visibility.Hidden;
      overlay.OnShow(this);
      OverlayFrame.IsEnabled = true;
    }

    public void HideOverlay()
    {
      // OnHide is called only when the frame actually holds an overlay.
      if (OverlayFrame.Content is IOverlay content)
      {
        content.OnHide(this);
      }

      OverlayFrame.Navigate(null);
      OverlayFrame.IsEnabled = false;
      WebViewGrid.Visibility = Visibility.Visible;
    }

    public void Dispose()
    {
      if (isDisposed)
      {
        return;
      }

      isDisposed = true;

      // The empty using block disposes the subscription collection, ending all handlers registered
      // in the constructor.
      using (disposables)
      {
      }
    }

    public void MinimizeWindow()
    {
      // The window position is saved before minimizing, while it still reflects the normal
      // on-screen placement.
      mainWindowStateViewModel.SaveWindowPosition();
      WindowState = System.Windows.WindowState.Minimized;
      mainWindowViewModel.PublishClosedStatistic();
    }

    public void HideWindow()
    {
      // Hiding also runs the minimize steps, so the position is saved and the closed statistic is
      // published.
      MinimizeWindow();
      Visibility = Visibility.Hidden;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // Outside shutdown the close becomes a hide; Cancel is set in both cases, so this override
      // never lets the window close.
      if (!shutdown.IsShuttingDownApplication)
      {
        HideWindow();
      }

      e.Cancel = true;
      base.OnClosing(e);
    }

    void INotification.Open(FrameworkElement content, bool canUserDismiss) => NotificationBar.Open(content, canUserDismiss);
    
    private void OnTranslatorTabItemMouseClick(object sender, MouseButtonEventArgs e)
    {
      mainWindowStateViewModel.PublishTabSwitchAsStatistic(MainWindowTab.TranslatorTab);
      ShowMainWindowPage(MainWindowPage.TranslatorTab);
    }

    private void OnDocTranslateTabItemMouseClick(object sender, MouseButtonEventArgs e)
    {
      // The document translation onboarding is displayed only on the first click; the flag
      // suppresses it afterwards.
      if (!mainWindowViewModel.HasDocumentTranslationOnboardingBeenShown)
      {
        mainWindowViewModel.HasDocumentTranslationOnboardingBeenShown = true;
        displayOnboardingDocTrans.Display();
      }

      // Each tab click publishes a tab-switch statistic before switching the page.
      mainWindowStateViewModel.PublishTabSwitchAsStatistic(MainWindowTab.DocumentTranslationTab);
      ShowMainWindowPage(MainWindowPage.DocumentTranslationTab);
    }

    private void OnSavedTranslationsTabItemMouseClick(object sender, MouseButtonEventArgs e)
    {
      mainWindowStateViewModel.PublishTabSwitchAsStatistic(MainWindowTab.SavedTranslationsTab);
      ShowMainWindowPage(MainWindowPage.SavedTranslationsTab);
    }

    private void MainWindow_OnActivated(object sender, EventArgs e)
    {
      mainWindowStateViewModel.IsActive = true;
    }

    private void MainWindow_OnDeactivated(object sender, EventArgs e)
    {
      mainWindowStateViewModel.IsActive = false;
    }

    private void OnSourceInitialized(object sender, EventArgs e)
    {
      var source = (HwndSource)PresentationSource.FromVisual(this);
      // The hook is added only when the window is backed by a Win32 handle source.
      source?.AddHook(WndProc);
    }

    private IntPtr WndProc(
      IntPtr hwnd,
      Int32 msg,
      IntPtr wParam,
      IntPtr lParam,
      ref Boolean handled)
    {
      // https://stackoverflow.com/questions/31454832/detecting-restore-and-minimize-events-on-a-wpf-window#answer-31772213
      // https://docs.microsoft.com/de-de/windows/win32/menurc/wm-syscommand#sc_restore
      const Int32 WM_SYSCOMMAND = 0x0112;
      const Int32 SC_RESTORE = 0xF120;
      // The mask clears the low four bits of the system command value so the comparison matches
      // any restore command.
      if (msg == WM_SYSCOMMAND && ((Int32)wParam & 0xFFF0) == SC_RESTORE)
      {
        mainWindowStateViewModel.SaveWindowPosition();
      }

      // handled is never set, so every message, including restore, continues through normal
      // processing.
      return IntPtr.Zero;
    }
  }
}
