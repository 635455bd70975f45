/*
 * Code-behind of the menu bar control: each click handler hands one request to the menu bar view
 * model held by the data context. Settings and About go through ShowPage with a page value, and
 * saved translations go through a separate ShowSavedTranslations call.
 */
using DeepL.ViewModels.MainWindow.Display;
using System.Windows;

namespace DeepL.Views.MainWindow
{
    /// <summary>
    /// The hidden menu; see <see cref="MenuBarControlDataContext"/>.
    /// </summary>
    public partial class MenuBarControl
    {
        private readonly MenuBarControlDataContext dataContext;

        public MenuBarControl(MenuBarControlDataContext dataContext)
        {
            this.dataContext = dataContext;
            InitializeComponent();
            // The same data context object serves the XAML bindings and the click handlers.
            DataContext = dataContext;
        }

        private void OnSettingsClick(object sender, RoutedEventArgs e) =>
            dataContext.MenuBarViewModel.ShowPage(MainWindowPage.SettingsTab);

        private void OnAboutClick(object sender, RoutedEventArgs e) =>
            dataContext.MenuBarViewModel.ShowPage(MainWindowPage.AboutTab);

        private void OnSavedTranslationsClick(object sender, RoutedEventArgs e) =>
            dataContext.MenuBarViewModel.ShowSavedTranslations();
    }
}
