/*
 * Shows the main window at application start in its saved window state, then shows onboarding once
 * on a first run or a manual first start. While the window is shown and its state is set, the
 * window is at zero opacity and statistics publishing on the view model is switched off. After
 * onboarding is displayed, the onboarding flags in the dialog configuration are updated so later
 * starts skip it.
 */
using DeepL.Utilities.Events;
using DeepL.ViewModels.MainWindow;
using DeepL.ViewModels.Messages;
using DeepL.ViewModels.OptionsHandling;
using DeepL.ViewModels.Onboarding.Display;
using DeepL.Views.Installer;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    public class DisplayStartWindow
    {
        private readonly IManageDialogConfiguration manageDialogConfiguration;
        private readonly IManageWindowConfiguration manageWindowConfiguration;
        private readonly IInstaller installer;
        private readonly IDisplayOnboarding displayOnboarding;
        private readonly MainWindow mainWindow;
        private readonly MainWindowViewModel mainWindowViewModel;
        private readonly IEventPublisher eventPublisher;

        public DisplayStartWindow(
            IManageDialogConfiguration manageDialogConfiguration,
            IManageWindowConfiguration manageWindowConfiguration,
            IInstaller installer,
            IDisplayOnboarding displayOnboarding,
            MainWindow mainWindow,
            MainWindowViewModel mainWindowViewModel,
            IEventPublisher eventPublisher
        )
        {
            this.manageDialogConfiguration = manageDialogConfiguration;
            this.manageWindowConfiguration = manageWindowConfiguration;
            this.installer = installer;
            this.displayOnboarding = displayOnboarding;
            this.mainWindow = mainWindow;
            this.mainWindowViewModel = mainWindowViewModel;
            this.eventPublisher = eventPublisher;
        }

        public void ShowAtStart(bool isMinimizedAtStart)
        {
            // The using declaration restores opacity only when the method returns, so the window
            // also stays transparent while onboarding is being displayed.
            using var _ = new InitialWindowOpacityWorkaround(mainWindow);
            try
            {
                // Prevent several statistics being published by changing the window state immediately after construction
                mainWindowViewModel.CanPublishStatistics = false;
                mainWindow.Show();
                // A start-minimized request overrides the saved state. Otherwise a saved minimized
                // state wins over maximized, so IsMinimized and IsMaximized both true give
                // Minimized.
                mainWindow.WindowState = (isMinimizedAtStart || manageWindowConfiguration.IsMinimized) ? WindowState.Minimized
                    : manageWindowConfiguration.IsMaximized ? WindowState.Maximized : WindowState.Normal;
                if (isMinimizedAtStart)
                {
                    // Hide the mainWindow in favor of the tray icon
                    mainWindow.Visibility = Visibility.Hidden;
                }
            }
            finally
            {
                // Runs in finally so statistics publishing is turned back on even if showing the
                // window throws.
                mainWindowViewModel.CanPublishStatistics = true;
            }

            if (installer.IsFirstRun || manageDialogConfiguration.IsManualFirstStart)
            {
                // Both flags are written after display, so the next start skips this block unless
                // the configuration is reset.
                if (!manageDialogConfiguration.HasOnboardingScreenBeendShownAtStart)
                {
                    eventPublisher.Publish(new ShowWindow());
                    displayOnboarding.Display(OnboardingPage.GeneralOverview);

                    manageDialogConfiguration.IsManualFirstStart = false;
                    manageDialogConfiguration.HasOnboardingScreenBeendShownAtStart = true;
                }
            }
        }

    }
}
