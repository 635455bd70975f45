using System.Windows;
using System.Windows.Controls;

namespace DeepL.Views.Ui.Controls;

/// <summary>
/// Hidden until Open shows a notification; the close button shows only when the user may dismiss it.
/// </summary>
public class NotificationBar : ContentControl
{
    private readonly ContentControl notification = new();
    private readonly Button closeButton = new() { Content = "Close" };

    public NotificationBar()
    {
        Visibility = Visibility.Collapsed;
        VerticalAlignment = VerticalAlignment.Top;
        DockPanel.SetDock(closeButton, Dock.Right);
        closeButton.Click += (_, _) => Visibility = Visibility.Collapsed;
        Content = new DockPanel { Children = { closeButton, notification } };
    }

    public void Open(FrameworkElement content, bool canUserDismiss)
    {
        notification.Content = content;
        closeButton.Visibility = canUserDismiss ? Visibility.Visible : Visibility.Collapsed;
        Visibility = Visibility.Visible;
    }
}
