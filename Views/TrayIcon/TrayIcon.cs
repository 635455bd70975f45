/*
 * Builds the tray icon with the system application icon and a three-item context menu. Open and a
 * double-click publish ShowWindow, Settings requests the main window at the settings page, and
 * Exit runs the shared shutdown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeepL.Utilities.Events;
using DeepL.Utilities.Presentation;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.Messages;

namespace DeepL.Views.TrayIcon;

/// <summary>
/// The notification-area icon: it brings the window back, opens the settings and exits.
/// Disposing it removes the icon.
/// </summary>
public sealed class TrayIcon : IDisposable
{
    private readonly NotifyIcon notifyIcon;

    public TrayIcon(IEventPublisher events, MainWindowRequests mainWindowRequests, IShutdown shutdown)
    {
        var menu = new ContextMenuStrip();
        menu.Items.Add("Open", null, (_, _) => events.Publish(new ShowWindow()));
        menu.Items.Add("Settings", null, (_, _) => mainWindowRequests.RequestDisplay(MainWindowPage.SettingsTab));
        menu.Items.Add("Exit", null, (_, _) => shutdown.Shutdown());
        // Visible is set at creation, so the icon appears as soon as the container resolves
        // TrayIcon.
        notifyIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = "Translator", ContextMenuStrip = menu, Visible = true };
        notifyIcon.DoubleClick += (_, _) => events.Publish(new ShowWindow());
    }

    public void Dispose() => notifyIcon.Dispose();
}
