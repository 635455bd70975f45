// Stand-in for the sign-in service's observer of logins; sign-in is not rebuilt.
namespace DeepL.ViewModels.Account;

public class LoginObserver
{
}
