/*
 * Message carrying a window's new width and height.
 */
namespace DeepL.ViewModels.Messages;

public class WindowResized
{
    public WindowResized(double width, double height)
    {
        Width = width;
        Height = height;
    }

    public double Width { get; }
    public double Height { get; }
}
