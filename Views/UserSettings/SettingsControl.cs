/*
 * Builds the Settings overlay around a checkbox for the saved-translations tab; the checkbox's
 * changes flow into Options through MainWindowViewModel.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using DeepL.ViewModels.MainWindow;
using DeepL.Views.MainWindow.Overlay;

namespace DeepL.Views.UserSettings;

/// <summary>
/// The Settings overlay: whether the saved-translations tab shows.
/// </summary>
public class SettingsControl : OverlayControl
{
    public SettingsControl(MainWindowViewModel mainWindowViewModel)
        : base(SavedTranslationsTabCheckBox(mainWindowViewModel))
    {
    }

    private static CheckBox SavedTranslationsTabCheckBox(MainWindowViewModel mainWindowViewModel)
    {
        var checkBox = new CheckBox { Content = "Show the saved translations tab" };
        // The explicit Source ignores DataContext; IsChecked binds two-way by default, so ticking
        // the box sets the property.
        checkBox.SetBinding(ToggleButton.IsCheckedProperty,
            new Binding(nameof(MainWindowViewModel.IsSavedTranslationsTabVisible)) { Source = mainWindowViewModel });
        return checkBox;
    }
}
