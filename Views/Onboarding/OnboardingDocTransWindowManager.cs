/*
 * Opens a non-modal onboarding window titled Translating documents, owned by whichever window
 * ICurrentActiveWindow returns at the time of the call.
 */
using DeepL.ViewModels.Onboarding.Display;
using DeepL.Views.Helper;

namespace DeepL.Views.Onboarding;

public class OnboardingDocTransWindowManager : IDisplayOnboardingDocTrans
{
    private readonly ICurrentActiveWindow currentActiveWindow;

    public OnboardingDocTransWindowManager(ICurrentActiveWindow currentActiveWindow) => this.currentActiveWindow = currentActiveWindow;

    public void Display() => OnboardingWindow.Show(currentActiveWindow, "Translating documents");
}
