/*
 * Tests small main window parts separately: the tab-to-index converter, the opacity workaround and
 * the progress dialog created through the container.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DeepL.ViewModels.MainWindow;
using DeepL.Views.Helper;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DeepL.Views.MainWindow.Tests;

public class PartsTests
{
    [Fact]
    public void The_tab_converter_maps_both_ways_and_falls_back_to_the_translator_tab()
    {
        var converter = new MainWindowTabToIndexConverter();
        // SavedTranslationsTab maps to index 2.
        Assert.Equal(2, converter.Convert(MainWindowTab.SavedTranslationsTab, typeof(int), null, CultureInfo.InvariantCulture));
        // A value that is not a tab falls back to index 0, the translator tab.
        Assert.Equal(0, converter.Convert("no tab", typeof(int), null, CultureInfo.InvariantCulture));
        Assert.Equal(MainWindowTab.DocumentTranslationTab, converter.ConvertBack(1, typeof(MainWindowTab), null, CultureInfo.InvariantCulture));
        // An index with no tab falls back to TranslatorTab.
        Assert.Equal(MainWindowTab.TranslatorTab, converter.ConvertBack(7, typeof(MainWindowTab), null, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void The_opacity_workaround_restores_the_opacity_once()
    {
        Ui.Run((_, _) =>
        {
            var window = new Window { Opacity = 0.5 };
            var workaround = new InitialWindowOpacityWorkaround(window);
            // The constructor makes the window fully transparent and keeps 0.5 so it can restore
            // it later.
            Assert.Equal(0, window.Opacity);
            workaround.Dispose();
            Assert.Equal(0.5, window.Opacity);
            window.Opacity = 0.8;
            // A second Dispose leaves the window alone, so the 0.8 set in between is kept.
            workaround.Dispose();
            Assert.Equal(0.8, window.Opacity);
        });
    }

    [Fact]
    public void The_progress_dialog_is_owned_by_the_active_window_and_cancel_runs_the_callback()
    {
        Ui.Run((container, _) =>
        {
            // Showing the main window gives the active-window lookup a window to return.
            container.GetRequiredService<MainWindow>().Show();
            var owner = container.GetRequiredService<ICurrentActiveWindow>().GetCurrentActiveWindow();
            var cancelled = false;
            // The service returns the view through its interface; the cast exposes the window's
            // Owner and Content to the test.
            var view = (ProgressView)container.GetRequiredService<IDisplayProgressView>().Show("Working", () => cancelled = true);
            Assert.Same(owner, view.Owner);

            ((StackPanel)view.Content).Children.OfType<Button>().Single().RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
            Assert.True(cancelled);
            // Close leaves the dialog no longer visible.
            Assert.False(view.IsVisible);
        });
    }
}
