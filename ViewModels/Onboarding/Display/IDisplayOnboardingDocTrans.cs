/*
 * Opens the onboarding window about translating documents.
 */
namespace DeepL.ViewModels.Onboarding.Display;

public interface IDisplayOnboardingDocTrans
{
    void Display();
}
