/*
 * Reports the entry assembly's version, or null when none is available.
 */
using System.Reflection;

namespace DeepL.ViewModels.Settings;

public class AppSettings : ISettings
{
    public string Version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
}
