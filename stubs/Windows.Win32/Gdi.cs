// Stub: replaces the code that the Microsoft.Windows.CsWin32 generator writes for WindowPositioner.
using System;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.Graphics.Gdi
{
    internal readonly struct HMONITOR
    {
        internal readonly IntPtr Value;

        internal HMONITOR(IntPtr value)
        {
            Value = value;
        }

        internal static HMONITOR Null => default;

        public static explicit operator HMONITOR(IntPtr value) => new HMONITOR(value);

        public static bool operator ==(HMONITOR left, HMONITOR right) => left.Value == right.Value;

        public static bool operator !=(HMONITOR left, HMONITOR right) => !(left == right);

        public override bool Equals(object obj) => obj is HMONITOR other && this == other;

        public override int GetHashCode() => Value.GetHashCode();
    }

    internal readonly struct HDC
    {
        internal readonly IntPtr Value;

        internal HDC(IntPtr value)
        {
            Value = value;
        }

        internal static HDC Null => default;
    }

    /// <summary>
    /// Only the nearest-monitor flag is declared here, whereas the generated enum also carries
    /// MONITOR_DEFAULTTONULL and MONITOR_DEFAULTTOPRIMARY.
    /// </summary>
    internal enum MONITOR_FROM_FLAGS : uint
    {
        MONITOR_DEFAULTTONEAREST = 2
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct MONITORINFO
    {
        internal uint cbSize;
        internal RECT rcMonitor;
        internal RECT rcWork;
        internal uint dwFlags;
    }

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal delegate bool MONITORENUMPROC(IntPtr hMonitor, IntPtr hdcMonitor, ref RECT lprcMonitor, IntPtr dwData);
}
