using System;
using System.Windows.Media;

namespace QuareFen.Wpf.Display
{
    /// <summary>
    /// Holds the snapping of the DPI scale last read from a visual; 1.0 until then.
    /// </summary>
    public sealed class DevicePixelSnapSource
    {
        public DevicePixelSnap DevicePixelSnap { get; private set; } = new DevicePixelSnap(1.0);

        public void SetDpiScaleFrom(Visual visual)
        {
            DevicePixelSnap = new DevicePixelSnap(VisualTreeHelper.GetDpi(visual).DpiScaleX);
        }
    }

    /// <summary>
    /// Rounds logical values to whole device pixels at one scale.
    /// </summary>
    public readonly struct DevicePixelSnap
    {
        private readonly double scale;

        public DevicePixelSnap(double scale)
        {
            this.scale = scale;
        }

        /// <summary>
        /// At scale 1.5, 10.5 is 15.75 device pixels, rounded to 16, so 10.666....
        /// </summary>
        public double SnapValue(double value)
        {
            return Math.Round(value * scale) / scale;
        }
    }
}
