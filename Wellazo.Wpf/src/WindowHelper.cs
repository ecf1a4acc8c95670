using System.Windows;

namespace Wellazo.Wpf
{
    /// <summary>
    /// Returns true when the handler accepted the event.
    /// </summary>
    public delegate bool EventHandlerReturn(object sender, RoutedEventArgs e);

    public static class WindowHelper
    {
        /// <summary>
        /// Hides the window while the WinForms form runs modally, then shows the window again.
        /// </summary>
        public static void ShowNext(this Window window, System.Windows.Forms.Form form)
        {
            window.Hide();
            try
            {
                form.ShowDialog();
            }
            finally
            {
                window.Show();
            }
        }

        /// <summary>
        /// Toggles between two states: first gives second, anything else gives first.
        /// </summary>
        public static WindowState Switch(this WindowState state, WindowState first, WindowState second)
        {
            return state == first ? second : first;
        }
    }
}
