/*
 * Message asking to translate the file at FilePath, optionally bringing the main window forward.
 */
namespace DeepL.ViewModels.Messages;

public class TranslateFile
{
    public TranslateFile(string filePath, bool showMainWindow)
    {
        FilePath = filePath;
        ShowMainWindow = showMainWindow;
    }

    public string FilePath { get; }
    public bool ShowMainWindow { get; }
}
