/*
 * Writes warning and information messages from a template and its values.
 */
namespace DeepL.Utilities.Logging;

public interface ILogger
{
    void Warning(string template, params object[] values);
    void Information(string template, params object[] values);
}
