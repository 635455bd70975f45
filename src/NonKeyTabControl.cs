using System.Windows.Controls;
using System.Windows.Input;

namespace DeepL.Views.MainWindow
{
    /// <summary>
    /// A tab control whose keyboard input switches no tab: tabs change only through the tab items'
    /// click handlers, which publish statistics and show onboarding.
    /// </summary>
    public class NonKeyTabControl : TabControl
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Arrow keys would move the focus to the next tab item, which selects it.
            if (e.OriginalSource is TabItem && e.Key is Key.Left or Key.Right or Key.Up or Key.Down)
            {
                e.Handled = true;
            }
        }
    }
}
