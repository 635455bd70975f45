/*
 * Exposes the saved translations' default minimum window width.
 */
namespace DeepL.ViewModels.SavedTranslations;

public interface ISavedTranslationsViewModel
{
    double DefaultMinWindowWidth { get; }
}
