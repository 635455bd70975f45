/*
 * Content told when a container shows or hides it.
 */
namespace DeepL.Views.MainWindow.Overlay;

public interface IOverlay
{
    void OnShow(IOverlayContainer container);
    void OnHide(IOverlayContainer container);
}
