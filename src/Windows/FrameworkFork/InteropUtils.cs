/*
 * Declares user32 window placement and monitor calls with the structs they fill.
 * GetWindowPlacement creates a WINDOWPLACEMENT whose length field is already set, passes it to the
 * native call and returns it. MonitorFromWindow and GetMonitorInfo are exposed directly, and a
 * MONITORINFO's cbSize is likewise preset.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareFen.Wpf.Windows.FrameworkFork
{
    /// <summary>
    /// Window placement and monitor calls of user32.
    /// </summary>
    public static class InteropUtils
    {
        /// <summary>
        /// Flag for MonitorFromWindow that picks the monitor nearest the window.
        /// </summary>
        public const int MONITOR_DEFAULTTONEAREST = 2;

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            /// <summary>
            /// For left 100 and right 300, Width is 200; Height works the same way on top and
            /// bottom.
            /// </summary>
            public int Width => right - left;

            public int Height => bottom - top;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class WINDOWPLACEMENT
        {
            /// <summary>
            /// user32 reads this size before filling the rest, so it is set on creation.
            /// </summary>
            public int length = Marshal.SizeOf<WINDOWPLACEMENT>();
            public int flags;
            public int showCmd;
            public POINT ptMinPosition;
            public POINT ptMaxPosition;
            public RECT rcNormalPosition;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class MONITORINFO
        {
            public int cbSize = Marshal.SizeOf<MONITORINFO>();
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        public static WINDOWPLACEMENT GetWindowPlacement(IntPtr hwnd)
        {
            var placement = new WINDOWPLACEMENT();
            GetWindowPlacement(hwnd, placement);
            return placement;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowPlacement(IntPtr hwnd, [In, Out] WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, int dwFlags);

        /// <summary>
        /// MONITORINFO is a class, so it is passed by reference, and the In and Out attributes copy
        /// the filled fields back.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, [In, Out] MONITORINFO lpmi);
    }
}
