/*
 * Opens the onboarding window for a given page.
 */
namespace DeepL.ViewModels.Onboarding.Display;

public interface IDisplayOnboarding
{
    void Display(OnboardingPage page);
}
