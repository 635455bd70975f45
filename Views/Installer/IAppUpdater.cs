/*
 * Marks the updater service; it declares no members.
 */
namespace DeepL.Views.Installer;

public interface IAppUpdater
{
}
