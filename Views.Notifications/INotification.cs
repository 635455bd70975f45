/*
 * Shows content as a notification, optionally dismissible by the user.
 */
using System.Windows;

namespace DeepL.Views.Notifications;

public interface INotification
{
    void Open(FrameworkElement content, bool canUserDismiss);
}
