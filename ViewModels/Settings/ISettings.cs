/*
 * Exposes the program's version as text.
 */
namespace DeepL.ViewModels.Settings;

public interface ISettings
{
    string Version { get; }
}
