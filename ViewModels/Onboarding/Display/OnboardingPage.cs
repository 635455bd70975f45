/*
 * Onboarding pages; GeneralOverview is the only one and the default.
 */
namespace DeepL.ViewModels.Onboarding.Display;

public enum OnboardingPage
{
    GeneralOverview
}
