using System.Windows;
using System.Windows.Controls;
using DeepL.Views.Helper;

namespace DeepL.Views.Onboarding;

/// <summary>
/// One plain onboarding window: its title names the onboarding, the art is a blank placeholder.
/// </summary>
public class OnboardingWindow : Window
{
    private OnboardingWindow(string title)
    {
        Title = title;
        SizeToContent = SizeToContent.WidthAndHeight;
        var okButton = new Button { Content = "OK", IsDefault = true };
        okButton.Click += (_, _) => Close();
        Content = new StackPanel { Children = { new Border { Width = 400, Height = 240 }, okButton } };
    }

    public static void Show(ICurrentActiveWindow currentActiveWindow, string title) =>
        new OnboardingWindow(title) { Owner = currentActiveWindow.GetCurrentActiveWindow() }.Show();
}
