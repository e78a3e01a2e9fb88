/*
 * Brings the application's main window to the front. A hidden window is shown, a minimized one is
 * restored, Topmost is toggled and the window is activated. It does nothing when there is no main
 * window.
 */
using System.Windows;

namespace QuareFen.Wpf.Windows
{
    public class WindowActivatingService : IWindowActivatingService
    {
        public void BringMainWindowToForeground()
        {
            var window = Application.Current.MainWindow;

            if (window == null)
                return;

            // Only call Show() when the window is actually hidden.
            if (!window.IsVisible)
            {
                window.Show();
            }

            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }

            // https://stackoverflow.com/a/221678/3029044
            bool topmostBeforeActivation = window.Topmost;
            // Setting Topmost and then restoring the previous value lifts the window above other
            // windows while leaving its own Topmost setting as it was.
            window.Topmost = true;
            window.Topmost = topmostBeforeActivation;

            window.Activate();
        }
    }
}
