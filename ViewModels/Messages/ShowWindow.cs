/*
 * Data-free message asking for the window to be shown.
 */
namespace DeepL.ViewModels.Messages;

public class ShowWindow
{
}
