/*
 * Window state, selected tab and active flag, with tab statistics and position saving.
 */
namespace DeepL.ViewModels.MainWindow;

public interface IMainWindowStateViewModel
{
    WindowStateViewModel WindowState { get; set; }
    MainWindowTab SelectedTab { get; set; }
    bool IsActive { get; set; }
    void PublishTabSwitchAsStatistic(MainWindowTab tab);
    void SaveWindowPosition();
}
