/*
 * Exposes the main window together with the object that displays it at start.
 */
namespace DeepL.Views.MainWindow
{
    public interface IMainWindowAndDisplayStartWindow
    {
        MainWindow MainWindow { get; }

        DisplayStartWindow DisplayStartWindow { get; }
    }
}
