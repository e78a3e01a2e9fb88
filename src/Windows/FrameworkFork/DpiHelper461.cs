using System.Runtime.InteropServices;
using System.Windows;

namespace QuareFen.Wpf.Windows.FrameworkFork
{
    /// <summary>
    /// Converts between device pixels and logical units at the system DPI.
    /// </summary>
    public static class DpiHelper461
    {
        public static Point DevicePixelsToLogical(Point devicePoint)
        {
            double scale = GetDpiForSystem() / 96.0;
            return new Point(devicePoint.X / scale, devicePoint.Y / scale);
        }

        [DllImport("user32.dll")]
        private static extern uint GetDpiForSystem();
    }
}
