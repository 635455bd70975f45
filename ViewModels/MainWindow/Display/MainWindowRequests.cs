/*
 * Carries main-window requests from callers such as the menu bar, tray icon and file drops to
 * whoever subscribes. Each request goes out at once on a plain subject, so it reaches only current
 * subscribers and is lost if none is subscribed yet.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;

namespace DeepL.ViewModels.MainWindow.Display;

public class MainWindowRequests : IObserveMainWindowRequests
{
    private readonly Subject<MainWindowPage> pageSwitchRequests = new();
    private readonly Subject<Unit> minimizeRequests = new();
    private readonly Subject<MainWindowPage> displayRequests = new();

    public IObservable<MainWindowPage> ObserveMainWindowPageSwitchRequest => pageSwitchRequests;
    public IObservable<Unit> ObserveMinimizeMainWindowRequest => minimizeRequests;
    public IObservable<MainWindowPage> ObserveDisplayMainWindowRequest => displayRequests;

    public void RequestPageSwitch(MainWindowPage page) => pageSwitchRequests.OnNext(page);

    public void RequestMinimize() => minimizeRequests.OnNext(Unit.Default);

    public void RequestDisplay(MainWindowPage page) => displayRequests.OnNext(page);
}
