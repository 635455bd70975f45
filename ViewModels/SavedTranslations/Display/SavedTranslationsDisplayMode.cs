/*
 * Whether saved translations are hidden or shown as a list.
 */
namespace DeepL.ViewModels.SavedTranslations.Display;

public enum SavedTranslationsDisplayMode
{
    Hidden,
    List
}
