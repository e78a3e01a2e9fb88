using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shell;

namespace QuareFen.Wpf.Windows
{
    /// <summary>
    /// Window that draws its own frame: the client area covers the whole window, and the top
    /// <see cref="ChromeCaptionHeight"/> pixels act as the caption.
    /// </summary>
    public class ChromeWindow : Window
    {
        public static readonly DependencyProperty ChromeCaptionHeightProperty =
            DependencyProperty.Register(nameof(ChromeCaptionHeight), typeof(double), typeof(ChromeWindow),
                new PropertyMetadata(32.0, OnChromeCaptionHeightChanged));

        public static readonly DependencyProperty ChromeWindowStylesProperty =
            DependencyProperty.Register(nameof(ChromeWindowStyles), typeof(ChromeWindowStyles), typeof(ChromeWindow),
                new PropertyMetadata(ChromeWindowStyles.HasMinimizeButton));

        public static readonly DependencyProperty DisableSystemMenuProperty =
            DependencyProperty.Register(nameof(DisableSystemMenu), typeof(bool), typeof(ChromeWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty EnableWindowCaptionInFullScreenProperty =
            DependencyProperty.Register(nameof(EnableWindowCaptionInFullScreen), typeof(bool), typeof(ChromeWindow), new PropertyMetadata(false));

        private readonly WindowChrome windowChrome;

        public ChromeWindow()
        {
            windowChrome = new WindowChrome { CaptionHeight = ChromeCaptionHeight };
            WindowChrome.SetWindowChrome(this, windowChrome);

            CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, (s, e) => SystemCommands.MinimizeWindow(this)));
            CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, (s, e) => SystemCommands.MaximizeWindow(this)));
            CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, (s, e) => SystemCommands.RestoreWindow(this)));
            CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, (s, e) => SystemCommands.CloseWindow(this)));
        }

        /// <summary>
        /// Height of the caption, in logical units; 0 leaves the window without one.
        /// </summary>
        public double ChromeCaptionHeight
        {
            get => (double)GetValue(ChromeCaptionHeightProperty);
            set => SetValue(ChromeCaptionHeightProperty, value);
        }

        public ChromeWindowStyles ChromeWindowStyles
        {
            get => (ChromeWindowStyles)GetValue(ChromeWindowStylesProperty);
            set => SetValue(ChromeWindowStylesProperty, value);
        }

        public bool DisableSystemMenu
        {
            get => (bool)GetValue(DisableSystemMenuProperty);
            set => SetValue(DisableSystemMenuProperty, value);
        }

        /// <summary>
        /// Keeps the caption while in full screen.
        /// </summary>
        public bool EnableWindowCaptionInFullScreen
        {
            get => (bool)GetValue(EnableWindowCaptionInFullScreenProperty);
            set => SetValue(EnableWindowCaptionInFullScreenProperty, value);
        }

        /// <summary>
        /// The caption height to put back when full screen ends.
        /// </summary>
        public double SavedWindowCaptionHeight { get; set; }

        public WindowState WindowStateToRestoreAfterFullScreen { get; set; }

        /// <summary>
        /// Opens the system menu at <paramref name="point"/>, relative to the window.
        /// </summary>
        public void ShowSystemMenuDeviceCoordinates(Point point)
        {
            // PointToScreen gives device pixels, while ShowSystemMenu takes logical ones.
            Point screenPoint = PointToScreen(point);
            DpiScale dpi = VisualTreeHelper.GetDpi(this);
            SystemCommands.ShowSystemMenu(this, new Point(screenPoint.X / dpi.DpiScaleX, screenPoint.Y / dpi.DpiScaleY));
        }

        public void ShowSystemMenuUnderWindowCaption()
        {
            ShowSystemMenuDeviceCoordinates(new Point(0, ChromeCaptionHeight));
        }

        /// <summary>
        /// Runs as the window starts closing, before the Closing event.
        /// </summary>
        protected virtual void OnBeforeClosing()
        {
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            OnBeforeClosing();
            base.OnClosing(e);
        }

        private static void OnChromeCaptionHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChromeWindow)d).windowChrome.CaptionHeight = (double)e.NewValue;
        }
    }
}
