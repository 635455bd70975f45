/*
 * Binds its items to the view model's observable notification list, so added or removed texts show
 * at once; assigning null empties it.
 */
using System.Windows.Controls;
using DeepL.ViewModels;

namespace DeepL.Views.Notifications;

/// <summary>
/// Lists the notifications of its NotificationsViewModel.
/// </summary>
public class NotificationPresenter : ItemsControl
{
    private NotificationsViewModel notificationsViewModel;

    public NotificationsViewModel NotificationsViewModel
    {
        get => notificationsViewModel;
        set
        {
            notificationsViewModel = value;
            ItemsSource = value?.Notifications;
        }
    }
}
