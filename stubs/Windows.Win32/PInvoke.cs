// Stub: replaces the code that the Microsoft.Windows.CsWin32 generator writes for WindowPositioner;
// the generator is not served by any registry here. Compiled into QuareFen.Wpf, as the generated code would be.
using System;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;

namespace Windows.Win32
{
    internal static class PInvoke
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetCursorPos(out global::System.Drawing.Point lpPoint);

        [DllImport("user32.dll")]
        internal static extern HMONITOR MonitorFromPoint(global::System.Drawing.Point pt, MONITOR_FROM_FLAGS dwFlags);

        [DllImport("user32.dll", EntryPoint = "GetMonitorInfoW")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetMonitorInfo(HMONITOR hMonitor, ref MONITORINFO lpmi);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool EnumDisplayMonitors(HDC hdc, IntPtr lprcClip, MONITORENUMPROC lpfnEnum, IntPtr dwData);
    }
}
