/*
 * Menu bar state: IsOpen is bound to the menu, and its two items hand requests to the shared
 * MainWindowRequests and SavedTranslationsViewModel singletons, which pass them on to their
 * subscribers.
 */
using System.ComponentModel;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.SavedTranslations;
using DeepL.ViewModels.SavedTranslations.Display;

namespace DeepL.ViewModels.MainWindow;

/// <summary>
/// Opens and closes the hidden menu; each item closes it after handing on its request.
/// </summary>
public class MenuBarViewModel : INotifyPropertyChanged
{
    private readonly MainWindowRequests mainWindowRequests;
    private readonly SavedTranslationsViewModel savedTranslationsViewModel;
    private bool isOpen;

    public MenuBarViewModel(MainWindowRequests mainWindowRequests, SavedTranslationsViewModel savedTranslationsViewModel)
    {
        this.mainWindowRequests = mainWindowRequests;
        this.savedTranslationsViewModel = savedTranslationsViewModel;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public bool IsOpen
    {
        get => isOpen;
        set
        {
            // Raises PropertyChanged on every set, even when the value is unchanged.
            isOpen = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsOpen)));
        }
    }

    public void ShowPage(MainWindowPage page)
    {
        // Request first, close second: the subjects call subscribers synchronously, so a
        // subscriber to the page request still sees the menu open.
        mainWindowRequests.RequestPageSwitch(page);
        IsOpen = false;
    }

    public void ShowSavedTranslations()
    {
        savedTranslationsViewModel.Display(SavedTranslationsDisplayMode.List);
        IsOpen = false;
    }
}
