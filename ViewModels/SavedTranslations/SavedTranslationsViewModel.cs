/*
 * Relays display requests, such as the menu bar's List request, to subscribers through a plain
 * subject, so only current subscribers receive them; the default minimum width is fixed at 300.
 */
using System;
using System.Reactive.Subjects;
using DeepL.ViewModels.SavedTranslations.Display;

namespace DeepL.ViewModels.SavedTranslations;

public class SavedTranslationsViewModel : ISavedTranslationsViewModel, IObserveDisplaySavedTranslations
{
    private readonly Subject<SavedTranslationsDisplayMode> displayRequests = new();

    public double DefaultMinWindowWidth => 300;

    public IObservable<SavedTranslationsDisplayMode> ObserveDisplaySavedTranslationRequests => displayRequests;

    public void Display(SavedTranslationsDisplayMode displayMode) => displayRequests.OnNext(displayMode);
}
