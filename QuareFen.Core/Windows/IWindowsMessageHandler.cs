using System;

namespace QuareFen.Windows
{
    public interface IWindowsMessageHandler
    {
        /// <summary>
        /// Non-zero marks the message handled.
        /// </summary>
        IntPtr HandleMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, bool handled);
    }
}
