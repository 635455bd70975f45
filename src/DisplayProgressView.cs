/*
 * Creates a progress view owned by the currently active window, shows it, and returns it to the
 * caller as an IProgressView.
 */
using DeepL.ViewModels.MainWindow;
using DeepL.Views.Helper;
using System;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    internal class DisplayProgressView : IDisplayProgressView
    {
        private readonly Func<Window, string, Action, ProgressView> progressViewFactory;
        private readonly ICurrentActiveWindow currentActiveWindow;

        public DisplayProgressView(Func<Window, string, Action, ProgressView> progressViewFactory, ICurrentActiveWindow currentActiveWindow)
        {
            this.progressViewFactory = progressViewFactory;
            this.currentActiveWindow = currentActiveWindow;
        }

        public IProgressView Show(string message, Action cancelCallback)
        {
            // The owner window is looked up anew on each call, and the message and cancel callback
            // go to the factory unchanged.
            var view = progressViewFactory(currentActiveWindow.GetCurrentActiveWindow(), message, cancelCallback);
            view.Show();
            return view;
        }
    }
}
