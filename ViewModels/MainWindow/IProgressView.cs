/*
 * A shown progress view; Close removes it.
 */
namespace DeepL.ViewModels.MainWindow;

public interface IProgressView
{
    void Close();
}
