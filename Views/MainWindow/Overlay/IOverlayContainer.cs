/*
 * Shows an overlay and hides the current overlay.
 */
namespace DeepL.Views.MainWindow.Overlay;

public interface IOverlayContainer
{
    void ShowOverlay(IOverlay overlay);
    void HideOverlay();
}
