using System.Windows;
using DeepL.ViewModels.OptionsHandling;
using DeepL.ViewModels.Settings;

namespace DeepL.Views.UserSettings;

/// <summary>
/// Tells the user when the options were last used by another version, then keeps this version.
/// </summary>
public class SettingsVersionChecker : ISettingsVersionChecker
{
    private readonly Options options;

    public SettingsVersionChecker(Options options) => this.options = options;

    public void CheckVersionAndShowDialog(string version)
    {
        if (options.LastVersion != null && options.LastVersion != version)
        {
            MessageBox.Show($"The program was updated to version {version}.");
        }

        options.LastVersion = version;
    }
}
