namespace DeepL.ViewModels.MainWindow;

/// <summary>
/// TranslatorTab comes first: the tab converter falls back to the default value.
/// </summary>
public enum MainWindowTab
{
    TranslatorTab,
    DocumentTranslationTab,
    SavedTranslationsTab
}
