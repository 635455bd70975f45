using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DeepL.Views.MainWindow.Tests")]

namespace DeepL.Views.MainWindow
{
    internal class AssemblyInfo
    {
    }
}
