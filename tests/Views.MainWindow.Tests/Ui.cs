using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using DeepL.App;
using DeepL.ViewModels.OptionsHandling;
using Microsoft.Extensions.DependencyInjection;

namespace DeepL.Views.MainWindow.Tests;

/// <summary>
/// Runs each test on the one STA thread that holds the application, with the container that App
/// builds over options in a new folder.
/// </summary>
internal static class Ui
{
    private static readonly Lazy<Dispatcher> dispatcher = new(() =>
    {
        Dispatcher uiDispatcher = null;
        using var started = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            uiDispatcher = Dispatcher.CurrentDispatcher;
            started.Set();
            Dispatcher.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        started.Wait();
        return uiDispatcher;
    });

    public static void Run(Action<ServiceProvider, Options> test) => dispatcher.Value.Invoke(() =>
    {
        // The test's first window becomes the main window that dialogs fall back to as owner.
        Application.Current.MainWindow = null;
        var options = Options.Load(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Options.xml"));
        using var container = Program.BuildContainer(options);
        test(container, options);
    });

    /// <summary>
    /// Lets the dispatcher run what the test queued, bindings and renders included.
    /// </summary>
    public static void DoEvents() => Dispatcher.CurrentDispatcher.Invoke(() => { }, DispatcherPriority.Background);
}
