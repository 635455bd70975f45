// Stand-in for the saved-translations window; saved translations live in the signed-in account,
// and sign-in is not rebuilt.
namespace DeepL.Views.SavedTranslations;

public class SavedTranslationsWindowManager
{
}
