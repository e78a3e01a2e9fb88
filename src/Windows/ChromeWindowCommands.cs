using System.Windows.Input;

namespace QuareFen.Wpf.Windows
{
    /// <summary>
    /// Window commands beside <see cref="System.Windows.SystemCommands"/>; a <see cref="ChromeWindow"/> subclass binds them.
    /// </summary>
    public static class ChromeWindowCommands
    {
        public static RoutedCommand EnterFullscreen { get; } = new RoutedCommand(nameof(EnterFullscreen), typeof(ChromeWindowCommands));

        public static RoutedCommand ExitFullscreen { get; } = new RoutedCommand(nameof(ExitFullscreen), typeof(ChromeWindowCommands));

        /// <summary>
        /// Takes a Point relative to the window, or nothing to open under the caption.
        /// </summary>
        public static RoutedCommand ShowSystemMenu { get; } = new RoutedCommand(nameof(ShowSystemMenu), typeof(ChromeWindowCommands));
    }
}
