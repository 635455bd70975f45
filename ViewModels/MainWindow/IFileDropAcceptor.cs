/*
 * Decides which dropped files are accepted, then handles the drop itself.
 */
using System.Collections.Generic;

namespace DeepL.ViewModels.MainWindow;

public interface IFileDropAcceptor
{
    IEnumerable<string> SelectFilesToAccept(IEnumerable<string> files);
    void AcceptDrop(IEnumerable<string> files);
}
