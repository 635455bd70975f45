/*
 * Message naming one usage event, for example Closed or TabSwitch:TranslatorTab.
 */
namespace DeepL.ViewModels.Messages;

public class Statistic
{
    public Statistic(string name) => Name = name;

    public string Name { get; }
}
