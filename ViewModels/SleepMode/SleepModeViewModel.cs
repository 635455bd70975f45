using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;

namespace DeepL.ViewModels.SleepMode;

/// <summary>
/// The program sleeps after IdleTime with no activity; the first activity after that wakes it up.
/// </summary>
public class SleepModeViewModel : ISleepModeViewModel
{
    public static readonly TimeSpan IdleTime = TimeSpan.FromMinutes(10);

    private readonly IScheduler scheduler;
    private readonly Subject<Unit> wakeUp = new();
    private DateTimeOffset lastActivity;

    public SleepModeViewModel(IScheduler scheduler)
    {
        this.scheduler = scheduler;
        lastActivity = scheduler.Now;
    }

    public IObservable<Unit> ObserveWakeUp => wakeUp;

    public void SignalActivity()
    {
        var wasSleeping = scheduler.Now - lastActivity >= IdleTime;
        lastActivity = scheduler.Now;
        if (wasSleeping)
        {
            wakeUp.OnNext(Unit.Default);
        }
    }
}
