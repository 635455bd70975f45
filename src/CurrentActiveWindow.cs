/*
 * Picks a window to act as owner for other windows.
 */
using DeepL.Views.Helper;
using System;
using System.Linq;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    internal class CurrentActiveWindow : ICurrentActiveWindow
    {
        private readonly Lazy<MainWindow> mainWindow;

        public CurrentActiveWindow(Lazy<MainWindow> mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        public Window GetCurrentActiveWindow()
        {
            // The lookup order is the first active window, then Application.MainWindow, then the
            // lazily created injected window, which is only built if both earlier lookups give
            // null.
            return Application.Current.Windows
                .OfType<Window>()
                .FirstOrDefault(wnd => wnd.IsActive)
                ?? Application.Current.MainWindow
                ?? mainWindow.Value;
        }
    }
}
