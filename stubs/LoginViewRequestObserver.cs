// Stand-in for the observer that opens the sign-in view; sign-in is not rebuilt.
namespace DeepL.Views.Translator;

public class LoginViewRequestObserver
{
}
