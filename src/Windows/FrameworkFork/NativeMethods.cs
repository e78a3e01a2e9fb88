using System;
using System.Runtime.InteropServices;

namespace QuareFen.Wpf.Windows.FrameworkFork
{
    /// <summary>
    /// Indexes of GetWindowLongPtr.
    /// </summary>
    public enum GWL
    {
        STYLE = -16
    }

    public static class NativeMethods
    {
        /// <summary>
        /// GetWindowLongPtr on 64-bit processes, GetWindowLong on 32-bit ones, where user32 has no GetWindowLongPtr.
        /// </summary>
        public static IntPtr GetWindowLongPtr(IntPtr hWnd, GWL nIndex)
        {
            return IntPtr.Size == 8 ? GetWindowLongPtr64(hWnd, nIndex) : new IntPtr(GetWindowLong32(hWnd, nIndex));
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtrW")]
        private static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, GWL nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
        private static extern int GetWindowLong32(IntPtr hWnd, GWL nIndex);
    }
}
