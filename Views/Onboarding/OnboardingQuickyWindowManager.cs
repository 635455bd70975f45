/*
 * Opens a non-modal onboarding window titled Quick tour, owned by the window ICurrentActiveWindow
 * returns when Display is called.
 */
using DeepL.ViewModels.Onboarding.Display;
using DeepL.Views.Helper;

namespace DeepL.Views.Onboarding;

public class OnboardingQuickyWindowManager : IDisplayOnboardingQuicky
{
    private readonly ICurrentActiveWindow currentActiveWindow;

    public OnboardingQuickyWindowManager(ICurrentActiveWindow currentActiveWindow) => this.currentActiveWindow = currentActiveWindow;

    public void Display() => OnboardingWindow.Show(currentActiveWindow, "Quick tour");
}
