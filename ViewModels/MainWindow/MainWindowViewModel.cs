/*
 * Keeps the main window's bindable state and turns window changes, drops and activity into
 * messages. Window state and the tab and onboarding flags live in the shared Options and reach
 * disk only when Options.Save runs; the selected tab lives only here. Statistics and dropped files
 * leave as Statistic and TranslateFile messages on the event publisher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DeepL.Utilities.Events;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.Messages;
using DeepL.ViewModels.Onboarding.Display;
using DeepL.ViewModels.OptionsHandling;
using DeepL.ViewModels.SleepMode;

namespace DeepL.ViewModels.MainWindow;

/// <summary>
/// The main window's state, statistics and file drops. Every statistic waits for
/// CanPublishStatistics.
/// </summary>
public class MainWindowViewModel : IMainWindowStateViewModel, IFileDropAcceptor, INotifyPropertyChanged
{
    public const double MinWidth = 480;

    /// <summary>
    /// Path.GetExtension keeps the dot, and matching ignores case, so report.PDF is accepted.
    /// </summary>
    private static readonly string[] supportedExtensions = { ".docx", ".pptx", ".pdf", ".txt" };

    private readonly Options options;
    private readonly IEventPublisher events;
    private readonly SleepModeViewModel sleepModeViewModel;
    private readonly IDisplayOnboardingQuicky displayOnboardingQuicky;
    private readonly MainWindowRequests mainWindowRequests;
    /// <summary>
    /// Starts as Normal, the enum's first value, so a first set to Normal raises nothing.
    /// </summary>
    private WindowStateViewModel windowState;
    private MainWindowTab selectedTab;

    public MainWindowViewModel(
        Options options,
        IEventPublisher events,
        SleepModeViewModel sleepModeViewModel,
        IDisplayOnboardingQuicky displayOnboardingQuicky,
        MainWindowRequests mainWindowRequests)
    {
        this.options = options;
        this.events = events;
        this.sleepModeViewModel = sleepModeViewModel;
        this.displayOnboardingQuicky = displayOnboardingQuicky;
        this.mainWindowRequests = mainWindowRequests;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public NotificationsViewModel NotificationsViewModel { get; } = new();

    /// <summary>
    /// While false, statistics are dropped, not queued.
    /// </summary>
    public bool CanPublishStatistics { get; set; } = true;

    public bool IsActive { get; set; }

    public WindowStateViewModel WindowState
    {
        get => windowState;
        set
        {
            // Returning early keeps repeated sets from sending duplicate statistics.
            if (windowState == value)
            {
                return;
            }

            windowState = value;
            // Both flags are rewritten each time, so going from Maximized to Minimized clears
            // IsMaximized and Normal clears both. Example: minimizing also publishes
            // WindowState:Minimized.
            options.IsMinimized = value == WindowStateViewModel.Minimized;
            options.IsMaximized = value == WindowStateViewModel.Maximized;
            OnPropertyChanged();
            PublishStatistic($"WindowState:{value}");
        }
    }

    public MainWindowTab SelectedTab
    {
        get => selectedTab;
        set
        {
            // No equality check and no statistic: each set raises PropertyChanged; tab statistics
            // come from PublishTabSwitchAsStatistic.
            selectedTab = value;
            OnPropertyChanged();
        }
    }

    public bool IsSavedTranslationsTabVisible
    {
        get => options.IsSavedTranslationsTabVisible;
        set
        {
            // The settings checkbox binds here; the value is saved with Options.
            options.IsSavedTranslationsTabVisible = value;
            OnPropertyChanged();
        }
    }

    public bool HasDocumentTranslationOnboardingBeenShown
    {
        get => options.HasDocumentTranslationOnboardingBeenShown;
        set => options.HasDocumentTranslationOnboardingBeenShown = value;
    }

    public void PublishTabSwitchAsStatistic(MainWindowTab tab) => PublishStatistic($"TabSwitch:{tab}");

    public void PublishClosedStatistic() => PublishStatistic("Closed");

    public void PublishOpenedByDocumentStatistic() => PublishStatistic("OpenedByDocument");

    /// <summary>
    /// The options hold the window state; no file keeps a position.
    /// </summary>
    public void SaveWindowPosition() => options.Save();

    /// <summary>
    /// Each call restarts the idle clock and, after IdleTime without calls, wakes the program.
    /// </summary>
    public void SignalActivity() => sleepModeViewModel.SignalActivity();

    /// <summary>
    /// Shows the quicky onboarding once, never while the window is minimized; returns whether it
    /// was shown now.
    /// </summary>
    public bool ShowOnboardingQuickyIfNeeded()
    {
        // A minimized window returns false without marking the quicky shown, so a later call can
        // still show it.
        if (options.HasOnboardingQuickyBeenShown || WindowState == WindowStateViewModel.Minimized)
        {
            return false;
        }

        displayOnboardingQuicky.Display();
        // Set after Display and held in memory until Options.Save writes it.
        options.HasOnboardingQuickyBeenShown = true;
        return true;
    }

    /// <summary>
    /// Lazy: filtering runs each time the result is enumerated; a file without an extension is
    /// rejected.
    /// </summary>
    public IEnumerable<string> SelectFilesToAccept(IEnumerable<string> files) =>
        files.Where(file => supportedExtensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase));

    public void AcceptDrop(IEnumerable<string> files)
    {
        foreach (var file in SelectFilesToAccept(files))
        {
            events.Publish(new TranslateFile(file, showMainWindow: true));
        }

        // Requested even when no file was accepted, for example a drop of only .zip files.
        mainWindowRequests.RequestPageSwitch(MainWindowPage.DocumentTranslationTab);
    }

    private void PublishStatistic(string name)
    {
        if (CanPublishStatistics)
        {
            events.Publish(new Statistic(name));
        }
    }

    private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
