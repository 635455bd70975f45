/*
 * Maps MainWindowTab values to TabControl indices and back through one static table: translator 0,
 * document translation 1, saved translations 2. Inputs that are not a mapped tab convert to the
 * translator tab's index, 0. ConvertBack returns the tab with the matching index, or
 * default(MainWindowTab) when none matches, e.g. for 5 or a non-int value, which becomes -1.
 */
using DeepL.ViewModels.MainWindow;

using System.Collections.Generic;
using System.Linq;

using System.Windows.Data;
using DeepL.Views.Ui.Converters;

namespace DeepL.Views.MainWindow;

/// <summary>
/// This Value Converter converts a value from an enum to an index for the
/// <see cref="System.Windows.Controls.TabControl"/>
/// </summary>
[ValueConversion(typeof(MainWindowTab), typeof(int))]
public class MainWindowTabToIndexConverter : ConverterBase
{
  private static readonly IDictionary<MainWindowTab, int> mainWindowTabToIndexDictionary =
    new Dictionary<MainWindowTab, int>
    {
      {MainWindowTab.TranslatorTab, 0},
      {MainWindowTab.DocumentTranslationTab, 1},
      {MainWindowTab.SavedTranslationsTab, 2},
    };

  /// <summary>
  /// Fallback tab whose index Convert returns for unknown input; it must stay a key in the table.
  /// </summary>
  private static readonly MainWindowTab
    defaultMainWindowTab = MainWindowTab.TranslatorTab;

  public override object Convert(
    object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
    value is MainWindowTab mainWindowTab &&
    mainWindowTabToIndexDictionary.TryGetValue(mainWindowTab, out var index)
      ? index
      : mainWindowTabToIndexDictionary[defaultMainWindowTab];

  public override object ConvertBack(
    object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
  {
    var index = value is int i
      ? i
      : -1;

    return mainWindowTabToIndexDictionary.FirstOrDefault(pair => pair.Value == index).Key;
  }
}
