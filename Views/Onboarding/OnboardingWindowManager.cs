/*
 * Opens a non-modal onboarding window titled from the page, for example Welcome: GeneralOverview,
 * owned by the current active window.
 */
using DeepL.ViewModels.Onboarding.Display;
using DeepL.Views.Helper;

namespace DeepL.Views.Onboarding;

public class OnboardingWindowManager : IDisplayOnboarding
{
    private readonly ICurrentActiveWindow currentActiveWindow;

    public OnboardingWindowManager(ICurrentActiveWindow currentActiveWindow) => this.currentActiveWindow = currentActiveWindow;

    public void Display(OnboardingPage page) => OnboardingWindow.Show(currentActiveWindow, $"Welcome: {page}");
}
