/*
 * Builds a progress dialog in code: a text line, an endless progress bar and a Cancel button,
 * centred on the given owner window and sized to its content. The message is used both as the
 * title and as the text.
 */
using DeepL.ViewModels.MainWindow;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DeepL.Views.MainWindow
{
    /// <summary>
    /// Shows a message while work runs; Cancel calls the callback and closes the dialog.
    /// </summary>
    internal class ProgressView : Window, IProgressView
    {
        public ProgressView(Window owner, string message, Action cancelCallback)
        {
            Owner = owner;
            Title = message;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // IsCancel makes the Escape key activate this button as well, so Escape also runs the
            // callback.
            var cancelButton = new Button { Content = "Cancel", IsCancel = true };
            cancelButton.Click += (_, _) =>
            {
                // The callback runs before Close, so it runs while the dialog is still open; the
                // dialog test checks that the callback ran and that the dialog is no longer
                // visible.
                cancelCallback();
                Close();
            };
            Content = new StackPanel
            {
                Margin = new Thickness(16),
                Children = { new TextBlock { Text = message }, new ProgressBar { IsIndeterminate = true, Height = 16 }, cancelButton }
            };
        }
    }
}
