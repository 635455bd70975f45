/*
 * Runs the main window through the container that the program builds, on the shared UI thread. The
 * tests check the start display, the first-run onboarding, and how page requests switch between
 * the overlay and the tabs.
 */
using System.Linq;
using System.Windows;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.Views.Onboarding;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DeepL.Views.MainWindow.Tests;

public class MainWindowTests
{
    [Fact]
    public void ShowAtStart_restores_the_saved_state_or_hides_the_window_for_the_tray()
    {
        Ui.Run((container, options) =>
        {
            // Writes the options file before the change below, so IsMaximized is true only in the
            // in-memory options that ShowAtStart reads.
            options.Save();
            options.IsMaximized = true;
            var start = container.GetRequiredService<IMainWindowAndDisplayStartWindow>();
            start.DisplayStartWindow.ShowAtStart(isMinimizedAtStart: false);
            Assert.Equal(WindowState.Maximized, start.MainWindow.WindowState);
            Assert.Equal(Visibility.Visible, start.MainWindow.Visibility);
            // Full opacity shows that the window was made visible again after being shown.
            Assert.Equal(1.0, start.MainWindow.Opacity);
        });
        Ui.Run((container, options) =>
        {
            options.Save();
            var start = container.GetRequiredService<IMainWindowAndDisplayStartWindow>();
            // When the window starts minimized it is hidden rather than shown, so it stays off
            // screen.
            start.DisplayStartWindow.ShowAtStart(isMinimizedAtStart: true);
            Assert.Equal(WindowState.Minimized, start.MainWindow.WindowState);
            Assert.Equal(Visibility.Hidden, start.MainWindow.Visibility);
        });
    }

    [Fact]
    public void The_first_run_opens_the_onboarding_once()
    {
        Ui.Run((container, options) =>
        {
            // The application and its window list are shared by all tests, so onboarding windows
            // left by earlier tests are counted first.
            var onboardingWindows = Application.Current.Windows.OfType<OnboardingWindow>().Count();
            var start = container.GetRequiredService<IMainWindowAndDisplayStartWindow>();
            start.DisplayStartWindow.ShowAtStart(isMinimizedAtStart: false);
            // The second call must not open a second onboarding window.
            start.DisplayStartWindow.ShowAtStart(isMinimizedAtStart: false);
            Assert.Equal(onboardingWindows + 1, Application.Current.Windows.OfType<OnboardingWindow>().Count());
            Assert.True(options.HasOnboardingScreenBeendShownAtStart);
            Assert.False(options.IsManualFirstStart);
        });
    }

    [Fact]
    public void A_settings_request_shows_the_overlay_and_a_tab_request_hides_it_and_selects_the_tab()
    {
        Ui.Run((container, _) =>
        {
            var mainWindow = container.GetRequiredService<MainWindow>();
            var requests = container.GetRequiredService<MainWindowRequests>();
            // The settings request takes effect at once: the overlay is enabled and the web view
            // grid is hidden.
            requests.RequestPageSwitch(MainWindowPage.SettingsTab);
            Assert.True(mainWindow.OverlayFrame.IsEnabled);
            Assert.Equal(Visibility.Hidden, mainWindow.WebViewGrid.Visibility);

            requests.RequestPageSwitch(MainWindowPage.DocumentTranslationTab);
            // The effects of the tab request are checked only after the dispatcher has run the
            // work that request queued.
            Ui.DoEvents();
            Assert.False(mainWindow.OverlayFrame.IsEnabled);
            Assert.Equal(Visibility.Visible, mainWindow.WebViewGrid.Visibility);
            // Index 1 is the document translation tab, the same mapping the tab converter test
            // checks.
            Assert.Equal(1, mainWindow.TabControl.SelectedIndex);
        });
    }
}
