using System.Diagnostics;
using System.Text.RegularExpressions;

namespace DeepL.Utilities.Logging;

/// <summary>
/// Writes to System.Diagnostics.Trace, filling the template's {Name} holes with the values in order.
/// </summary>
public class Logger : ILogger
{
    public void Warning(string template, params object[] values) => Trace.TraceWarning(Fill(template, values));

    public void Information(string template, params object[] values) => Trace.TraceInformation(Fill(template, values));

    private static string Fill(string template, object[] values)
    {
        var index = 0;
        return Regex.Replace(template, @"\{\w+\}", hole => index < values.Length ? $"{values[index++]}" : hole.Value);
    }
}
