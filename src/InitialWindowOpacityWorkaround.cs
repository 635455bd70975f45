using System;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    /// <summary>
    /// Workaround for the "stickies" window to shortly display in the slightly wrong position during startup, before moving to the Desktop's primary screen
    /// </summary>
    internal sealed class InitialWindowOpacityWorkaround : IDisposable
    {
        private readonly Window window;
        private readonly double opacity;
        private bool isDisposed;

        /// <summary>
        /// Hides the window by setting its opacity to 0 until disposal; the original opacity is
        /// captured first so it can be restored exactly.
        /// </summary>
        public InitialWindowOpacityWorkaround(Window window)
        {
            this.window = window;
            this.opacity = this.window.Opacity;
            this.window.Opacity = 0;
        }

        public void Dispose()
        {
            // Repeated Dispose calls are ignored, so a later opacity change made by other code is
            // not overwritten.
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
            window.Opacity = opacity;
        }
    }
}
