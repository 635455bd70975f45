/*
 * Observable list of notification texts; a NotificationPresenter lists them live.
 */
using System.Collections.ObjectModel;

namespace DeepL.ViewModels;

public class NotificationsViewModel
{
    public ObservableCollection<string> Notifications { get; } = new();
}
