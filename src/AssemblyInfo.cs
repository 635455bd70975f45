using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DeepL.Views.MainWindow.Tests")]
[assembly: InternalsVisibleTo("App")]

namespace DeepL.Views.MainWindow
{
    internal class AssemblyInfo
    {
    }
}
