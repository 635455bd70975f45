/*
 * Three request streams for the main window: switch page, minimize, and display at a page.
 */
using System;
using System.Reactive;

namespace DeepL.ViewModels.MainWindow.Display;

public interface IObserveMainWindowRequests
{
    IObservable<MainWindowPage> ObserveMainWindowPageSwitchRequest { get; }
    IObservable<Unit> ObserveMinimizeMainWindowRequest { get; }
    IObservable<MainWindowPage> ObserveDisplayMainWindowRequest { get; }
}
