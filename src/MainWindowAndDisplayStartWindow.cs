using DeepL.ViewModels.Account;
using DeepL.ViewModels.Translator.Browser;
using DeepL.Views.Installer;
using DeepL.Views.Onboarding;
using DeepL.Views.SavedTranslations;
using DeepL.Views.Translator;
using DeepL.Views.TrayIcon;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    /// <summary>
    /// Helper to ensure proper initialization order.
    /// There are several dependency cycles that can be resolved by injecting these two classes into each other.
    /// (Example: Adding the <see cref="MainWindow"/> to the <see cref="TrayIcon"/> icon in the TrayIcon constructor
    /// crashes the shutdown when exiting the application with the left click menu, because the call to show the <see cref="TrayIcon"/>
    /// is a member of <see cref="MainWindow"/>)
    /// 
    /// Our DI attributes don't allow this kind of initialization order, so this API is required.
    /// </summary>
    internal class MainWindowAndDisplayStartWindow : IMainWindowAndDisplayStartWindow
    {
        public MainWindow MainWindow { get; }

        public DisplayStartWindow DisplayStartWindow { get; }

        /// <summary>
        /// Most parameters are never stored; taking them here forces the container to construct
        /// them in this order, after the main window and start window exist.
        /// </summary>
        public MainWindowAndDisplayStartWindow(
            MainWindow mainWindow,
            DisplayStartWindow displayStartWindow,
            LoginObserver loginObserver,
            LogoutBrowserReloadWorkaround logoutBrowserReloadWorkaround,
            IAppUpdater appUpdater,
            TrayIcon.TrayIcon trayIcon,
            OnboardingWindowManager onboardingWindowManager,
            OnboardingDocTransWindowManager onboardingDocTransWindowManager,
            OnboardingQuickyWindowManager onboardingQuickyWindowManager,
            SavedTranslationsWindowManager savedTranslationsWindowManager,
            LoginViewRequestObserver loginViewRequestObserver
        )
        {
            // These two are exposed so callers can reach them through this one object once all the
            // other constructor dependencies have been built.
            MainWindow = mainWindow;
            DisplayStartWindow = displayStartWindow;
        }
    }
}
