/*
 * Extends ChromeWindow with a full-screen mode, system-menu commands and handling for a window
 * that is embedded as a tab inside another window. MainWindowMode holds the mode. Entering
 * FullScreen saves the caption height and WindowState, maximizes the window and raises
 * EnteredFullScreen. The ExitFullscreen command sets the mode back to Normal and restores the
 * saved WindowState. While embedded, a message hook resets Left/Top to 0 when the window gains
 * WS_CHILD, and OnLocationChanged uses WPF's private Window fields to zero the cached position
 * without moving the native window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using QuareFen.Logging;
using QuareFen.Wpf.Windows.FrameworkFork;

namespace QuareFen.Wpf.Windows
{
    public class OfficeSuiteWindow : ChromeWindow
    {
        private const int WM_STYLECHANGED = 0x007D;
        private const int GWL_STYLE = -16;
        private const int WS_CHILD = 0x40000000;

        /// <summary>
        /// Defaults to false. The change callback copies the value into DisableSystemMenu, which
        /// SystemMenuCanExecute reads, so an embedded tab cannot run the system-menu or full-screen
        /// commands.
        /// </summary>
        public static readonly DependencyProperty IsEmbeddedTabProperty =
			DependencyProperty.Register("IsEmbeddedTab", typeof(bool), typeof(OfficeSuiteWindow),
				new PropertyMetadata(false, OnIsEmbeddedTabChanged));

		public bool IsEmbeddedTab
		{
			get { return (bool)GetValue(IsEmbeddedTabProperty); }
			set { SetValue(IsEmbeddedTabProperty, value); }
		}
		private static void OnIsEmbeddedTabChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is OfficeSuiteWindow window)
			{
				window.DisableSystemMenu = (bool)e.NewValue;
			}
		}
        public OfficeSuiteWindow()
        {
            // When the window is restored to Normal by any means, this handler ends full-screen
            // mode.
            StateChanged += ChromeWindow_StateChanged;

            // FindResource throws if the "FlowDirection" key is not reachable from this window or
            // the application, so construction fails without it.
            FlowDirection = (FlowDirection)FindResource("FlowDirection");

            // All three commands share SystemMenuCanExecute, so disabling the system menu also
            // disables entering and leaving full screen.
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.EnterFullscreen, EnterFullscreenExecuted, SystemMenuCanExecute));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.ExitFullscreen, ExitFullscreenExecuted, SystemMenuCanExecute));
            CommandBindings.Add(new CommandBinding(ChromeWindowCommands.ShowSystemMenu, ShowSystemMenuExecuted, SystemMenuCanExecute));

            // In embedded-tab mode the window lives inside a host window and
            // must not get its own taskbar button.
            if (EmbeddedTabContent.IsEmbeddedTabLaunch)
            {
                ShowInTaskbar = false;
            }
        }

        public WindowMode MainWindowMode
        {
            get { return (WindowMode)GetValue(MainWindowModeProperty); }
            set { SetValue(MainWindowModeProperty, value); }
        }

        public static readonly DependencyProperty MainWindowModeProperty =
            DependencyProperty.Register("MainWindowMode", typeof(WindowMode), typeof(OfficeSuiteWindow), new PropertyMetadata(OnMainWindowModePropertyChanged));

		private static void OnMainWindowModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is OfficeSuiteWindow window)
			{
                // The caption height and WindowState are saved before maximizing so that leaving
                // full screen can put them back. Example: a Normal window with caption 32 stores
                // 32 and Normal, gets caption 0 and becomes Maximized.
                if ((WindowMode)e.NewValue == WindowMode.FullScreen)
                {
                    window.SavedWindowCaptionHeight = window.ChromeCaptionHeight;
                    window.WindowStateToRestoreAfterFullScreen = window.WindowState;

                    if (!window.EnableWindowCaptionInFullScreen)
                    {
                        //instead of setting Visibility.Collapsed (doesn't work when going back from full screen)
                        window.ChromeCaptionHeight = 0;
                    }
                    window.WindowState = WindowState.Maximized;

                    window.OnEnteredFullScren();
                }
                else if ((WindowMode)e.OldValue == WindowMode.FullScreen)
                {
                    if (!window.EnableWindowCaptionInFullScreen)
                    {
                        window.ChromeCaptionHeight = window.SavedWindowCaptionHeight;
                    }

                    window.OnExitedFullScren();
                }

                // Runs on every mode change, after the full-screen events have been raised.
                window.MainWindowModeChanged();
			}
		}

        /// <summary>
        /// Hook for subclasses. It is called after EnteredFullScreen or ExitedFullScreen.
        /// </summary>
        protected virtual void MainWindowModeChanged()
        {
        }

        public event EventHandler<EventArgs> EnteredFullScreen;
        public event EventHandler<EventArgs> ExitedFullScreen;

        private void OnEnteredFullScren()
        {
            EnteredFullScreen?.Invoke(this, EventArgs.Empty);
        }

        private void OnExitedFullScren()
        {
            ExitedFullScreen?.Invoke(this, EventArgs.Empty);
        }

		private void ExitFullscreenExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// SetCurrentValue keeps any binding on the property. The mode is reset first so the
			// callback restores the caption before the window leaves the maximized state. The
			// StateChanged handler then sets Normal again, which has no further effect.
			SetCurrentValue(MainWindowModeProperty, WindowMode.Normal);
            WindowState = WindowStateToRestoreAfterFullScreen;
        }

        private void ShowSystemMenuExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // If the parameter is null or not a Point, unboxing throws. The catch also covers
                // failures inside ShowSystemMenuDeviceCoordinates, and in either case the menu
                // opens under the caption.
                Point point = (Point)e.Parameter;
                ShowSystemMenuDeviceCoordinates(point);
            }
            catch
            {
                ShowSystemMenuUnderWindowCaption();
            }
        }

        private void ChromeWindow_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                // Only the Normal state resets the mode, so Maximized and Minimized keep
                // FullScreen. Simplified also survives a restore.
                if (MainWindowMode != WindowMode.Simplified)
                {
                    SetCurrentValue(MainWindowModeProperty, WindowMode.Normal);
                }
            }
        }

        private void EnterFullscreenExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentValue(MainWindowModeProperty, WindowMode.FullScreen);
        }

        private void SystemMenuCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !DisableSystemMenu;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The hook is added only if IsEmbeddedTab is already true when the HWND is created.
            // Setting it later does not install the hook.
            if (IsEmbeddedTab)
            {
                var source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                source.AddHook(EmbeddedTabWndProc);
            }
        }

        /// <summary>
        /// Returns zero and leaves handled false, so WPF still processes every message normally.
        /// </summary>
        private IntPtr EmbeddedTabWndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_STYLECHANGED && wParam.ToInt32() == GWL_STYLE)
            {
                // lParam points to a STYLESTRUCT, which holds the old style and then the new one.
                // Offset 4 reads the new style.
                int newStyle = Marshal.ReadInt32(lParam, 4);
                if ((newStyle & WS_CHILD) != 0)
                {
                    OnReparented();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Resolved once per process. When the fields cannot be resolved, the
        /// embedded-tab location sanitization is skipped and a release log
        /// entry is written.
        /// </summary>
        private static readonly FieldInfo ActualLeftField;
        private static readonly FieldInfo ActualTopField;
        private static readonly FieldInfo UpdateHwndLocationField;
        /// <summary>
        /// True only when all three private fields were found. OnLocationChanged checks it before
        /// any reflection call.
        /// </summary>
        private static readonly bool EmbeddedTabSanitizationAvailable;

        static OfficeSuiteWindow()
        {
            ActualLeftField = typeof(Window).GetField("_actualLeft", BindingFlags.NonPublic | BindingFlags.Instance);
            ActualTopField = typeof(Window).GetField("_actualTop", BindingFlags.NonPublic | BindingFlags.Instance);
            UpdateHwndLocationField = typeof(Window).GetField("_updateHwndLocation", BindingFlags.NonPublic | BindingFlags.Instance);
            EmbeddedTabSanitizationAvailable = ActualLeftField != null && ActualTopField != null && UpdateHwndLocationField != null;
            if (!EmbeddedTabSanitizationAvailable)
            {
                Log.WriteRelease(nameof(OfficeSuiteWindow), "Embedded-tab Left/Top sanitization disabled: could not " +
                    "resolve WPF internal fields _actualLeft / _actualTop / _updateHwndLocation on " +
                    "System.Windows.Window. A window reparented into the host container will drift " +
                    "to (parentScreenX, parentScreenY) inside it the first time a Coerce or layout " +
                    "pass re-applies Left/Top.");
            }
        }

        /// <summary>
        /// Reads the live native style each time. It is false before the HWND exists.
        /// </summary>
        private bool IsChildWindow
        {
            get
            {
                IntPtr handle = new WindowInteropHelper(this).Handle;
                if (handle != IntPtr.Zero)
                {
                    return (NativeMethods.GetWindowLongPtr(handle, GWL.STYLE).ToInt64() & (long)WS_CHILD) != 0;
                }
                return false;
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Sanitizing before calling base means LocationChanged listeners see the position
            // already reset to 0,0.
            if (IsChildWindow && EmbeddedTabSanitizationAvailable)
            {
                SanitizeEmbeddedTabLocation();
            }
            base.OnLocationChanged(e);
        }

        private void SanitizeEmbeddedTabLocation()
        {
            // Reset WPF's cached actual position to the child-window origin.
            ActualLeftField.SetValue(this, 0.0);
            ActualTopField.SetValue(this, 0.0);

            // Re-apply Left/Top while WPF is told not to move the HWND; the
            // previous flag value is put back in the finally block.
            object savedUpdateHwnd = UpdateHwndLocationField.GetValue(this);
            UpdateHwndLocationField.SetValue(this, false);
            try
            {
                // Because the flag is false, these property changes update WPF's values without
                // repositioning the native child window. The finally block restores the flag even
                // if a property-change handler throws.
                SetValue(LeftProperty, 0.0);
                SetValue(TopProperty, 0.0);
            }
            finally
            {
                UpdateHwndLocationField.SetValue(this, savedUpdateHwnd);
            }
        }

        private void OnReparented()
        {
            // Uses the ordinary setters, so, unlike SanitizeEmbeddedTabLocation, nothing
            // suppresses the native window update.
            Left = 0.0;
            Top = 0.0;
        }

        protected override void OnBeforeClosing()
        {
            // An embedded tab skips the base class's pre-closing logic entirely.
            if (IsEmbeddedTab)
                return;

            base.OnBeforeClosing();
        }
    }

}
