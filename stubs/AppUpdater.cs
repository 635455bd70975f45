// Stand-in for the client of the update server, which is not rebuilt.
using DeepL.Views.Installer;

namespace DeepL.Stubs;

public class AppUpdater : IAppUpdater
{
}
