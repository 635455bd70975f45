/*
 * Checks that each menu bar item forwards its request to the right receiver and closes the menu.
 */
using System;
using System.Collections.Generic;
using DeepL.ViewModels.MainWindow;
using DeepL.ViewModels.MainWindow.Display;
using DeepL.ViewModels.SavedTranslations;
using DeepL.ViewModels.SavedTranslations.Display;
using Xunit;

namespace DeepL.ViewModels.Tests;

public class MenuBarViewModelTests
{
    [Fact]
    public void Each_menu_item_hands_on_its_request_and_closes_the_menu()
    {
        var requests = new MainWindowRequests();
        var savedTranslations = new SavedTranslationsViewModel();
        // The menu starts open so that each call can be checked for setting IsOpen back to false.
        var menuBar = new MenuBarViewModel(requests, savedTranslations) { IsOpen = true };
        var pages = new List<MainWindowPage>();
        var modes = new List<SavedTranslationsDisplayMode>();
        requests.ObserveMainWindowPageSwitchRequest.Subscribe(pages.Add);
        savedTranslations.ObserveDisplaySavedTranslationRequests.Subscribe(modes.Add);

        menuBar.ShowPage(MainWindowPage.AboutTab);
        Assert.False(menuBar.IsOpen);

        // The menu is opened again so the second item's close is observed on its own.
        menuBar.IsOpen = true;
        menuBar.ShowSavedTranslations();
        Assert.False(menuBar.IsOpen);

        // ShowSavedTranslations makes no page request; it only sends the List display mode to the
        // saved translations view model.
        Assert.Equal(new[] { MainWindowPage.AboutTab }, pages);
        Assert.Equal(new[] { SavedTranslationsDisplayMode.List }, modes);
    }
}
