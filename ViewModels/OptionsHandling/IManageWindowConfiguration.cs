/*
 * The main window's minimized and maximized flags, kept in Options.
 */
namespace DeepL.ViewModels.OptionsHandling;

public interface IManageWindowConfiguration
{
    bool IsMinimized { get; set; }
    bool IsMaximized { get; set; }
}
