using DeepL.ViewModels.MainWindow;

// Since the HiddenMenu is in the Views.MainWindow namespace, we name it MenuBar instead.
namespace DeepL.Views.MainWindow
{
    /// <summary>
    /// Aggregates two ViewModels into a single type so it can be supplied as a single
    /// DataContext to the MenuBarControl. There are two ViewModels, because a part of the
    /// HiddenMenu UI is from the main window ViewModel and the other part is in the MenuBarViewModel.
    /// </summary>
    /// <param name="MenuBarViewModel">Various animations and button event handling in the HiddenMenu.
    /// E.g.  closing and opening the HiddenMenu or toggling the Application Check.</param>
    /// <param name="MainWindowStateViewModel">Data which controls which tab is selected.
    /// E.g. /Translation/DocumentTranslation/TranslatedDocuments</param>
    public class MenuBarControlDataContext
    {
        /// <summary>
        /// Both view models are exposed unchanged. The menu bar binds to this one object instead of
        /// to two separate DataContexts.
        /// </summary>
        public MenuBarViewModel MenuBarViewModel { get; }
        public IMainWindowStateViewModel MainWindowStateViewModel { get; }

        public MenuBarControlDataContext(
            MenuBarViewModel menuBarViewModel,
            IMainWindowStateViewModel mainWindowStateViewModel)
        {
            MenuBarViewModel = menuBarViewModel;
            MainWindowStateViewModel = mainWindowStateViewModel;
        }
    }
}
