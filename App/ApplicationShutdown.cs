/*
 * Ends the program on request: it sets a flag others can read, saves the options file, then stops
 * the WPF application.
 */
using System.Windows;
using DeepL.Utilities.Presentation;
using DeepL.ViewModels.OptionsHandling;

namespace DeepL.App;

public class ApplicationShutdown : IShutdown
{
    private readonly Options options;

    public ApplicationShutdown(Options options) => this.options = options;

    public bool IsShuttingDownApplication { get; private set; }

    public void Shutdown()
    {
        IsShuttingDownApplication = true;
        options.Save();
        Application.Current.Shutdown();
    }
}
