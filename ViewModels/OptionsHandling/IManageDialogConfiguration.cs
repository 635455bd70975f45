/*
 * Flags for the first start and for which onboarding dialogs were already shown.
 */
namespace DeepL.ViewModels.OptionsHandling;

public interface IManageDialogConfiguration
{
    bool IsManualFirstStart { get; set; }
    bool HasOnboardingScreenBeendShownAtStart { get; set; }
    bool HasDocumentTranslationOnboardingBeenShown { get; set; }
    bool HasOnboardingQuickyBeenShown { get; set; }
}
