using System.Reactive.Concurrency;
using System.Windows.Threading;
using DeepL.Utilities.Scheduling;

namespace DeepL.App;

/// <summary>
/// The WPF dispatcher of the thread that creates it.
/// </summary>
public class DispatcherMainScheduler : IHaveMainScheduler
{
    public IScheduler MainScheduler { get; } = new DispatcherScheduler(Dispatcher.CurrentDispatcher);
}
