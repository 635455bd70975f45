/*
 * Pages the main window can switch to; None names no page.
 */
namespace DeepL.ViewModels.MainWindow.Display;

public enum MainWindowPage
{
    None,
    TranslatorTab,
    DocumentTranslationTab,
    SavedTranslationsTab,
    SettingsTab,
    AboutTab
}
