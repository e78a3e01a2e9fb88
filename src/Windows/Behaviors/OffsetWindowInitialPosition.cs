/*
 * Attached properties that open a window offset from an existing window of the same type. Setting
 * IsEnabled to true on a Window subscribes a one-shot Loaded handler. On load the window is placed
 * Offset units right of and below the last matching window in the application's window list. If it
 * then overshoots the bottom or right edge of the nearest monitor's work area, it is moved back
 * inside. Other elements, and setting the property to false, do nothing.
 */
using QuareFen.Wpf.Windows.FrameworkFork;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace QuareFen.Wpf.Windows.Behaviors;

public static class OffsetWindowInitialPosition
{
    #region Attached property IsEnabled

    public static readonly DependencyProperty IsEnabled =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool),
                typeof(OffsetWindowInitialPosition), new UIPropertyMetadata(false, OnIsEnabledChanged));

    public static bool GetIsEnabled(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsEnabled);
    }

    public static void SetIsEnabled(DependencyObject obj, bool value)
    {
        obj.SetValue(IsEnabled, value);
    }

    #endregion // Attached property IsEnabled

    #region Attached property Offset

    /// <summary>
    /// Distance added to both Left and Top, 20 by default; it is also the inset used when the
    /// window is pulled back into the work area.
    /// </summary>
    public static readonly DependencyProperty Offset =
            DependencyProperty.RegisterAttached("Offset", typeof(int),
                typeof(OffsetWindowInitialPosition), new UIPropertyMetadata(20));

    public static int GetOffset(DependencyObject obj)
    {
        return (int)obj.GetValue(Offset);
    }

    public static void SetOffset(DependencyObject obj, int value)
    {
        obj.SetValue(Offset, value);
    }
    #endregion // Attached property Offset

    private static void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is not FrameworkElement element || (bool)e.NewValue == false)
        {
            return;
        }

        // Only Window instances are handled; the handler is attached on each change to true and
        // removes itself after running.
        if (element is Window window)
        {
            window.Loaded += Window_Loaded;
        }
    }

    /// <summary>
    /// Offsets the window position from the last opened window of the same type.
    /// </summary>
    private static void Window_Loaded(object sender, RoutedEventArgs e)
    {
        Window window = sender as Window;
        // Unsubscribing first means the offset is applied only on this load, not on later Loaded
        // events.
        window.Loaded -= Window_Loaded;

        int offset = GetOffset(window);

        // Excludes the window itself; if no other window of the same runtime type exists, the
        // window keeps its own position.
        Window lastActiveWindow = Application.Current.Windows.OfType<Window>()
            .Where(w => w != window && w.GetType() == window.GetType())
            .LastOrDefault();

        if (lastActiveWindow != null)
        {
            // Example: a previous window at (100, 50) with offset 20 puts this one at (120, 70).
            window.Left = lastActiveWindow.Left + offset;
            window.Top = lastActiveWindow.Top + offset;

            RecalculateWindowPositionIfNeeded(window, offset);
        }
    }

    /// <summary>
    /// Recalculates the windows location if it is more that the size of the monitor.
    /// </summary>
    private static void RecalculateWindowPositionIfNeeded(Window window, int offset)
    {
        var windowHandle = new WindowInteropHelper(window).Handle;
        var placement = InteropUtils.GetWindowPlacement(windowHandle);

        // The nearest monitor is used, so a window partly off every monitor still maps to one work
        // area.
        IntPtr monitor = InteropUtils.MonitorFromWindow(windowHandle, InteropUtils.MONITOR_DEFAULTTONEAREST);
        InteropUtils.MONITORINFO monitorInfo = new InteropUtils.MONITORINFO();
        InteropUtils.GetMonitorInfo(monitor, monitorInfo);

        var monitorRect = monitorInfo.rcWork;

        Point minPosition = new Point(0, 0);
        // X holds the work area's bottom edge and Y its right edge, in logical units, matching the
        // comparison order below.
        minPosition += (Vector)DpiHelper461.DevicePixelsToLogical(new Point(monitorRect.bottom, monitorRect.right));

        // Checks if the window reaches past the bottom or right edge of the monitor work area
        if (window.Top + window.Height > minPosition.X || window.Left + window.Width > minPosition.Y)
        {
            // Example: a bottom edge of 1040 with Top 900 and Height 200 gives 1100 > 1040, so the
            // window moves to the work-area origin plus the offset, e.g. (20, 20).
            Point workAreaOrigin = DpiHelper461.DevicePixelsToLogical(new Point(monitorRect.left, monitorRect.top));
            window.Left = workAreaOrigin.X + offset;
            window.Top = workAreaOrigin.Y + offset;
        }
    }
}
