using System.IO;
using DeepL.ViewModels.OptionsHandling;

namespace DeepL.Views.Installer;

/// <summary>
/// A first run is one that started with no options file.
/// </summary>
public class Installer : IInstaller
{
    public Installer(Options options) => IsFirstRun = !File.Exists(options.FilePath);

    public bool IsFirstRun { get; }
}
