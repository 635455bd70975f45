// Stand-in for the reload of the translator page after a logout; sign-in is not rebuilt.
namespace DeepL.ViewModels.Translator.Browser;

public class LogoutBrowserReloadWorkaround
{
}
