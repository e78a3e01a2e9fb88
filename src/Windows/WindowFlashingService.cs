/*
 * Forwards flash and stop requests to the application's main window. It does nothing when no main
 * window exists.
 */
using System.Windows;

namespace QuareFen.Wpf.Windows
{
    public class WindowFlashingService : IWindowFlashingService
    {
        public void Flash(uint count)
        {
            var window = Application.Current.MainWindow;

            if (window == null)
                return;

            window.Flash(count);
        }

        public void StopFlashing()
        {
            var window = Application.Current.MainWindow;

            if (window == null)
                return;

            window.StopFlashing();
        }
    }
}
