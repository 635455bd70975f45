/*
 * Drives sleep mode on a virtual clock to check when activity counts as a wake-up.
 */
using System;
using System.Reactive.Concurrency;
using DeepL.ViewModels.SleepMode;
using Xunit;

namespace DeepL.ViewModels.Tests;

public class SleepModeViewModelTests
{
    [Fact]
    public void Only_the_first_activity_after_the_idle_time_wakes_up()
    {
        var scheduler = new HistoricalScheduler();
        var sleepMode = new SleepModeViewModel(scheduler);
        var wakeUps = 0;
        sleepMode.ObserveWakeUp.Subscribe(_ => wakeUps++);

        // One second short of the idle time, so the activity that follows still counts as awake
        // and produces no wake-up.
        scheduler.AdvanceBy(SleepModeViewModel.IdleTime - TimeSpan.FromSeconds(1));
        sleepMode.SignalActivity();
        Assert.Equal(0, wakeUps);

        // A full idle time passes with no activity after the last signal, so the next activity
        // wakes up.
        scheduler.AdvanceBy(SleepModeViewModel.IdleTime);
        sleepMode.SignalActivity();
        // The second activity right after the wake-up adds no further wake-up.
        sleepMode.SignalActivity();
        Assert.Equal(1, wakeUps);
    }
}
