/*
 * Starts the program: it loads the options from their default file, builds the service container,
 * starts the statistics server and shows the start window, minimized when the arguments hold
 * --minimized, then runs the WPF message loop. BuildContainer registers services as singletons
 * through Add, so a class and every interface listed for it resolve to one shared object.
 */
using System;
using System.Linq;
using System.Reactive.Concurrency;
using System.Windows;
using DeepL.Stubs;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Presentation;
using DeepL.Utilities.Scheduling;
using DeepL.ViewModels.Account;
using DeepL.ViewModels.MainWindow;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.Onboarding.Display;
using DeepL.ViewModels.OptionsHandling;
using DeepL.ViewModels.SavedTranslations;
using DeepL.ViewModels.SavedTranslations.Display;
using DeepL.ViewModels.Settings;
using DeepL.ViewModels.SleepMode;
using DeepL.ViewModels.Translator.Browser;
using DeepL.Views.About;
using DeepL.Views.DocumentTranslation;
using DeepL.Views.Helper;
using DeepL.Views.Installer;
using DeepL.Views.MainWindow;
using DeepL.Views.Notifications;
using DeepL.Views.Onboarding;
using DeepL.Views.SavedTranslations;
using DeepL.Views.Translator;
using DeepL.Views.UserSettings;
using Microsoft.Extensions.DependencyInjection;

namespace DeepL.App;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        // With OnExplicitShutdown, closing the last window keeps the loop running; only a call to
        // Application.Shutdown, as ApplicationShutdown makes, ends it.
        var application = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
        // Disposed after Run returns, which also disposes the IDisposable singletons the container
        // created, such as TrayIcon.
        using var container = BuildContainer(Options.Load(Options.DefaultFilePath));
        container.GetRequiredService<StatisticsServer>().Start();
        // Matches a whole argument, case-sensitively, so --Minimized is not recognized.
        container.GetRequiredService<IMainWindowAndDisplayStartWindow>().DisplayStartWindow
            .ShowAtStart(isMinimizedAtStart: args.Contains("--minimized"));
        application.Run();
    }

    /// <summary>
    /// One instance per class, shared across the interfaces it is registered under.
    /// </summary>
    public static ServiceProvider BuildContainer(Options options)
    {
        var services = new ServiceCollection();
        // One Options instance, also registered under its two configuration interfaces, so changes
        // made through any of them land on the same object.
        services.AddSingleton(options);
        services.AddSingleton<IManageWindowConfiguration>(options);
        services.AddSingleton<IManageDialogConfiguration>(options);
        // The default Rx scheduler, whose clock SleepModeViewModel reads; the dispatcher scheduler
        // is reached through IHaveMainScheduler instead.
        services.AddSingleton<IScheduler>(Scheduler.Default);
        // MainWindow is built on the first read of Value, not when the Lazy is resolved; both are
        // singletons, so every reader gets the same window.
        services.AddSingleton(provider => new Lazy<MainWindow>(provider.GetRequiredService<MainWindow>));
        // A factory, not an instance: each call builds a new ProgressView.
        services.AddSingleton<Func<Window, string, Action, ProgressView>>(
            (owner, message, cancelCallback) => new ProgressView(owner, message, cancelCallback));
        Add<EventAggregator>(services, typeof(IEventAggregator), typeof(IEventPublisher));
        Add<Logger>(services, typeof(ILogger));
        Add<ApplicationShutdown>(services, typeof(IShutdown));
        Add<DispatcherMainScheduler>(services, typeof(IHaveMainScheduler));
        Add<SleepModeViewModel>(services, typeof(ISleepModeViewModel));
        Add<SavedTranslationsViewModel>(services, typeof(ISavedTranslationsViewModel), typeof(IObserveDisplaySavedTranslations));
        Add<MainWindowRequests>(services, typeof(IObserveMainWindowRequests));
        Add<MainWindowViewModel>(services, typeof(IMainWindowStateViewModel));
        Add<MenuBarViewModel>(services);
        Add<MenuBarControlDataContext>(services);
        Add<MenuBarControl>(services);
        Add<AppSettings>(services, typeof(ISettings));
        Add<SettingsVersionChecker>(services, typeof(ISettingsVersionChecker));
        Add<AboutControl>(services);
        Add<SettingsControl>(services);
        Add<DocumentTranslateControl>(services);
        Add<WebView>(services);
        Add<Installer>(services, typeof(IInstaller));
        Add<AppUpdater>(services, typeof(IAppUpdater));
        Add<OnboardingWindowManager>(services, typeof(IDisplayOnboarding));
        Add<OnboardingDocTransWindowManager>(services, typeof(IDisplayOnboardingDocTrans));
        Add<OnboardingQuickyWindowManager>(services, typeof(IDisplayOnboardingQuicky));
        Add<Views.TrayIcon.TrayIcon>(services);
        Add<LoginObserver>(services);
        Add<LogoutBrowserReloadWorkaround>(services);
        Add<LoginViewRequestObserver>(services);
        Add<SavedTranslationsWindowManager>(services);
        Add<StatisticsServer>(services);
        Add<MainWindow>(services, typeof(INotification));
        Add<CurrentActiveWindow>(services, typeof(ICurrentActiveWindow));
        Add<DisplayProgressView>(services, typeof(IDisplayProgressView));
        Add<DisplayStartWindow>(services);
        Add<MainWindowAndDisplayStartWindow>(services, typeof(IMainWindowAndDisplayStartWindow));
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Each interface gets a factory that resolves T, so all of them share T's single instance;
    /// registering the interface with T as its implementation type would build a second instance.
    /// With no interfaces, only T is registered.
    /// </summary>
    private static void Add<T>(IServiceCollection services, params Type[] interfaces) where T : class
    {
        services.AddSingleton<T>();
        foreach (var type in interfaces)
        {
            services.AddSingleton(type, provider => provider.GetRequiredService<T>());
        }
    }
}
