using System.Windows;
using System.Windows.Controls;

namespace DeepL.Views.MainWindow.Overlay;

/// <summary>
/// An overlay's content with a close button under it, which hides the overlay through the container
/// that showed it.
/// </summary>
public abstract class OverlayControl : UserControl, IOverlay
{
    private IOverlayContainer container;

    protected OverlayControl(UIElement content)
    {
        var closeButton = new Button { Content = "Close" };
        closeButton.Click += (_, _) => container?.HideOverlay();
        Content = new StackPanel { Children = { content, closeButton } };
    }

    public void OnShow(IOverlayContainer overlayContainer) => container = overlayContainer;

    public void OnHide(IOverlayContainer overlayContainer) => container = null;
}
