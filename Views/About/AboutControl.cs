using System.Windows.Controls;
using DeepL.ViewModels.Settings;
using DeepL.Views.MainWindow.Overlay;

namespace DeepL.Views.About;

/// <summary>
/// The About overlay: the program's version.
/// </summary>
public class AboutControl : OverlayControl
{
    public AboutControl(ISettings settings)
        : base(new TextBlock { Text = $"Version {settings.Version}" })
    {
    }
}
