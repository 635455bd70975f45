/*
 * Takes a version string to check, possibly showing a dialog.
 */
namespace DeepL.ViewModels.Settings;

public interface ISettingsVersionChecker
{
    void CheckVersionAndShowDialog(string version);
}
