using System;
using System.Windows.Controls;
using DeepL.ViewModels.OptionsHandling;
using Microsoft.Web.WebView2.Wpf;

namespace DeepL.Views.Translator;

/// <summary>
/// The translator page; it navigates when the grid it is placed in is first loaded.
/// </summary>
public class WebView : WebView2
{
    private readonly Options options;

    public WebView(Options options) => this.options = options;

    public void SetContainer(Grid container) =>
        container.Loaded += (_, _) => Source ??= new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), options.TranslatorAddress);
}
