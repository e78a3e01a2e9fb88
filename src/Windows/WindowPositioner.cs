/*
 * Keeps window bounds on screen. If the bounds overlap any monitor work area and forceOnScreen is
 * false, they are returned unchanged. Otherwise the window is fitted into the work area of the
 * monitor nearest the cursor, falling back to the work area at fallbackDisplayIndex, then the
 * first work area, then a fixed 800x600 rectangle at the origin. Work areas come from
 * EnumDisplayMonitors and GetMonitorInfo in Win32 screen coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Rect = System.Windows.Rect;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;

namespace QuareFen.Wpf.Windows
{
    public static class WindowPositioner
    {
        public static Rect GetOnScreenPosition(Rect windowBounds, int fallbackDisplayIndex = 0, bool forceOnScreen = false, bool topOnly = false)
        {
            Rect onScreenBounds = FindMaximumVisibleRegion(windowBounds);
            // Rect.Intersect yields Empty when there is no overlap. A rectangle that only touches
            // an edge has zero width or height and is also treated as off-screen, while a
            // one-pixel overlap keeps the bounds as they are.
            if (!onScreenBounds.IsEmpty && onScreenBounds.Width != 0 && onScreenBounds.Height != 0 && !forceOnScreen)
            {
                return windowBounds;
            }

            Rect monitorBounds;
            PInvoke.GetCursorPos(out Point cursorPos);
            // With MONITOR_DEFAULTTONEAREST the call picks the nearest monitor, so the fallback
            // list is used only when a null handle comes back anyway.
            if (!TryGetMonitorWorkAreaFromPoint(cursorPos, out monitorBounds))
            {
                List<Rect> monitorWorkAreas = GetMonitorWorkAreas();

                if (monitorWorkAreas.Count > fallbackDisplayIndex)
                {
                    monitorBounds = monitorWorkAreas[fallbackDisplayIndex];
                }
                else if (monitorWorkAreas.Count > 0)
                {
                    monitorBounds = monitorWorkAreas[0];
                }
                else
                {
                    // This fallback ignores windowBounds entirely.
                    return new Rect(0, 0, 800, 600);
                }
            }

            var result = windowBounds;

            // The size is shrunk first so the moves below can fit the whole window inside the work
            // area.
            if (result.Width > monitorBounds.Width)
            {
                result.Width = monitorBounds.Width;
            }
            if (result.Height > monitorBounds.Height)
            {
                result.Height = monitorBounds.Height;
            }

            // When topOnly is set, only the size and the top edge are corrected.
            if (!topOnly)
            {
                // Example: work area 0..1920 wide, X 1800, width 400 gives X 1520. The left check
                // comes after this one, so the left edge wins.
                if (result.Right > monitorBounds.Right)
                {
                    result.X = monitorBounds.Right - result.Width;
                }
                if (result.Left < monitorBounds.Left)
                {
                    result.X = monitorBounds.Left;
                }

                if (result.Bottom > monitorBounds.Bottom)
                {
                    result.Y = monitorBounds.Bottom - result.Height;
                }
            }

            // Applied in every mode, last, so the top edge always ends inside the work area.
            if (result.Top < monitorBounds.Top)
            {
                result.Y = monitorBounds.Top;
            }

            return result;
        }

        /// <summary>
        /// Keeps the intersection with the largest area. On a tie the earlier monitor wins, and the
        /// result is Empty when nothing overlaps.
        /// </summary>
        private static Rect FindMaximumVisibleRegion(Rect bounds)
        {
            Rect maximumRegion = Rect.Empty;

            List<Rect> monitorWorkAreas = GetMonitorWorkAreas();
            foreach (var workingRectangle in monitorWorkAreas)
            {
                Rect intersection = Rect.Intersect(bounds, workingRectangle);
                if (!intersection.IsEmpty && (maximumRegion.IsEmpty || intersection.Width * intersection.Height > maximumRegion.Width * maximumRegion.Height))
                {
                    maximumRegion = intersection;
                }
            }

            return maximumRegion;
        }

        private static bool TryGetMonitorWorkAreaFromPoint(Point point, out Rect workArea)
        {
            HMONITOR monitor = PInvoke.MonitorFromPoint(point, MONITOR_FROM_FLAGS.MONITOR_DEFAULTTONEAREST);
            if (monitor != HMONITOR.Null)
            {
                MONITORINFO monitorInfo = new MONITORINFO { cbSize = (uint)Marshal.SizeOf<MONITORINFO>() };
                PInvoke.GetMonitorInfo(monitor, ref monitorInfo);
                workArea = monitorInfo.rcWork.ToRect();
                return true;
            }
            else
            {
                workArea = Rect.Empty;
                return false;
            }
        }

        private static List<Rect> GetMonitorWorkAreas()
        {
            var result = new List<Rect>();
            // The callback returns true to continue the enumeration. Work areas are added in
            // enumeration order, which the fallback index relies on.
            PInvoke.EnumDisplayMonitors(
                HDC.Null,
                IntPtr.Zero,
                delegate (IntPtr hMonitor, IntPtr hdcMonitor, ref RECT lprcMonitor, IntPtr dwData)
                {
                    MONITORINFO mi = new MONITORINFO { cbSize = (uint)Marshal.SizeOf<MONITORINFO>() };
                    PInvoke.GetMonitorInfo((HMONITOR)hMonitor, ref mi);
                    result.Add(mi.rcWork.ToRect());
                    return true;
                },
                IntPtr.Zero);
            return result;
        }
    }

    internal static class RectExtensions
    {
        public static Rect ToRect(this RECT rect)
        {
            // RECT stores edges, so width and height are right minus left and bottom minus top.
            return new Rect(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);
        }
    }
}
