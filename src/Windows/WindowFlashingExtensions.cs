/*
 * Extension methods that start or stop flashing a WPF window through FlashWindowEx. Both build a
 * FLASHWINFO for the window's handle with a flag and a count, and fill in the struct's size as the
 * API requires.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace QuareFen.Wpf.Windows
{
    /// <summary>
    /// Flashes a window's caption and taskbar button.
    /// </summary>
    public static class WindowFlashingExtensions
    {
        private const uint FLASHW_STOP = 0;
        /// <summary>
        /// FLASHW_ALL flashes both caption and taskbar button; FLASHW_STOP ends any flashing.
        /// </summary>
        private const uint FLASHW_ALL = 3;

        public static void Flash(this Window window, uint count)
        {
            // With no timer flag, flashing stops after count flashes.
            FlashWindow(window, FLASHW_ALL, count);
        }

        public static void StopFlashing(this Window window)
        {
            FlashWindow(window, FLASHW_STOP, 0);
        }

        private static void FlashWindow(Window window, uint flags, uint count)
        {
            var info = new FLASHWINFO
            {
                cbSize = (uint)Marshal.SizeOf<FLASHWINFO>(),
                hwnd = new WindowInteropHelper(window).Handle,
                dwFlags = flags,
                uCount = count
            };
            FlashWindowEx(ref info);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            /// <summary>
            /// Left at 0, so the system's default blink rate is used.
            /// </summary>
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);
    }
}
