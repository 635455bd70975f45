/*
 * Reports whether this run is the program's first.
 */
namespace DeepL.Views.Installer;

public interface IInstaller
{
    bool IsFirstRun { get; }
}
