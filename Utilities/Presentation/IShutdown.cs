/*
 * Ends the program and reports whether that has already begun.
 */
namespace DeepL.Utilities.Presentation;

public interface IShutdown
{
    bool IsShuttingDownApplication { get; }
    void Shutdown();
}
