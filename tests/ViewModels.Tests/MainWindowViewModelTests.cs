/*
 * Tests the main window view model against real options stored in a new temporary folder, a real
 * event aggregator, real page requests and a sleep mode on a virtual clock. The tests cover gated
 * statistics, saving the window state, showing the quicky onboarding once, and accepting dropped
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Concurrency;
using DeepL.Utilities.Events;
using DeepL.ViewModels.MainWindow;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.Messages;
using DeepL.ViewModels.Onboarding.Display;
using DeepL.ViewModels.OptionsHandling;
using DeepL.ViewModels.SleepMode;
using Xunit;

namespace DeepL.ViewModels.Tests;

/// <summary>
/// The test class itself is passed as the quicky display, so each Display call only increments
/// quickyDisplays.
/// </summary>
public class MainWindowViewModelTests : IDisplayOnboardingQuicky
{
    /// <summary>
    /// A random folder name gives each test instance its own options file, and that file does not
    /// exist until something saves it.
    /// </summary>
    private readonly string optionsPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Options.xml");
    private readonly EventAggregator events = new();
    private readonly MainWindowRequests requests = new();
    private readonly Options options;
    private readonly MainWindowViewModel viewModel;
    private int quickyDisplays;

    public MainWindowViewModelTests()
    {
        options = Options.Load(optionsPath);
        // HistoricalScheduler only moves when it is advanced, and these tests never advance it, so
        // sleep mode adds no timed events.
        viewModel = new MainWindowViewModel(options, events, new SleepModeViewModel(new HistoricalScheduler()), this, requests);
    }

    void IDisplayOnboardingQuicky.Display() => quickyDisplays++;

    [Fact]
    public void Statistics_are_published_only_while_CanPublishStatistics_is_set()
    {
        var statistics = new List<string>();
        events.Observe<Statistic>().Subscribe(statistic => statistics.Add(statistic.Name));

        // With publishing off, a window state change, a tab switch and the closed statistic must
        // all publish nothing.
        viewModel.CanPublishStatistics = false;
        viewModel.WindowState = WindowStateViewModel.Maximized;
        viewModel.PublishTabSwitchAsStatistic(MainWindowTab.TranslatorTab);
        viewModel.PublishClosedStatistic();
        Assert.Empty(statistics);

        viewModel.CanPublishStatistics = true;
        viewModel.PublishTabSwitchAsStatistic(MainWindowTab.DocumentTranslationTab);
        // The statistic name is "TabSwitch:" followed by the tab name.
        Assert.Equal(new[] { "TabSwitch:DocumentTranslationTab" }, statistics);
    }

    [Fact]
    public void A_window_state_change_is_recorded_and_saved_and_a_missing_file_gives_the_defaults()
    {
        // Nothing has been saved to the path yet, so this load returns the defaults: saved
        // translations tab visible and window not maximized.
        var defaults = Options.Load(optionsPath);
        Assert.True(defaults.IsSavedTranslationsTabVisible);
        Assert.False(defaults.IsMaximized);
        var changed = new List<string>();
        viewModel.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        viewModel.WindowState = WindowStateViewModel.Maximized;
        viewModel.SaveWindowPosition();

        // Only WindowState raises a change, so setting it does not also raise notifications for
        // other properties.
        Assert.Equal(new[] { nameof(MainWindowViewModel.WindowState) }, changed);
        // Reading the file again shows that SaveWindowPosition wrote the maximized state to disk.
        var loaded = Options.Load(optionsPath);
        Assert.True(loaded.IsMaximized);
        Assert.False(loaded.IsMinimized);
    }

    [Fact]
    public void The_quicky_onboarding_shows_once_and_not_while_minimized()
    {
        viewModel.WindowState = WindowStateViewModel.Minimized;
        // While minimized the quicky is refused and nothing is marked as shown, so the later call
        // can still show it.
        Assert.False(viewModel.ShowOnboardingQuickyIfNeeded());

        viewModel.WindowState = WindowStateViewModel.Normal;
        Assert.True(viewModel.ShowOnboardingQuickyIfNeeded());
        // After the first display the shown flag is set in options, so this call returns false and
        // Display is not called again.
        Assert.False(viewModel.ShowOnboardingQuickyIfNeeded());

        Assert.Equal(1, quickyDisplays);
        Assert.True(options.HasOnboardingQuickyBeenShown);
    }

    [Fact]
    public void A_drop_keeps_the_supported_files_publishes_them_and_requests_the_document_tab()
    {
        // The first four names pass the extension check regardless of letter case; "e.doc" and the
        // name without an extension are dropped.
        var files = new[] { "a.DOCX", "b.pptx", "c.Pdf", "d.txt", "e.doc", "f" };
        var translated = new List<TranslateFile>();
        var pages = new List<MainWindowPage>();
        events.Observe<TranslateFile>().Subscribe(translated.Add);
        requests.ObserveMainWindowPageSwitchRequest.Subscribe(pages.Add);

        Assert.Equal(files.Take(4), viewModel.SelectFilesToAccept(files));
        viewModel.AcceptDrop(files);

        Assert.Equal(files.Take(4), translated.Select(message => message.FilePath));
        Assert.All(translated, message => Assert.True(message.ShowMainWindow));
        // The whole drop produces a single page request, not one per file.
        Assert.Equal(new[] { MainWindowPage.DocumentTranslationTab }, pages);
    }
}
