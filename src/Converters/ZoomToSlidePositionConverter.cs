/*
 * Maps a zoom factor to a slider position and back with a piecewise curve: zoom 1 sits at the
 * slider midpoint, zooms below 1 spread linearly over the lower half, and zooms above 1 follow a
 * square-root curve over the upper half. ConvertBack applies the inverse, linear then squaring,
 * and rounds to three decimals. The mapping assumes ZoomMin < 1 < ZoomMax and SlideMax > SlideMin,
 * since it divides by (1 - ZoomMin), (ZoomMax - 1) and the half span.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters
{
    public class ZoomToSlidePositionConverter : BaseValueConverter
    {
        public double ZoomMin { get; set; }
        public double ZoomMax { get; set; }

        public double SlideMin { get; set; }
        public double SlideMax { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Here I try to establish a non-linear mapping between a user zoom to a (slider) point position. 
            if (value is double zoom)
            {
                // Out-of-range zooms clamp to the slider ends.
                if (zoom < ZoomMin)
                {
                    return SlideMin;
                }
                else if (zoom > ZoomMax)
                {
                    return SlideMax;
                }

                // mid is half the slider span, an offset from SlideMin rather than an absolute
                // position, so SlideMin is added back on return.
                double mid = (SlideMax - SlideMin) / 2;
                double position = mid;
                if (zoom < 1)
                {
                    // With ZoomMin 0.25 and slider 0..100 (mid 50), zoom 0.625 gives 50 * 0.375 /
                    // 0.75 = 25.
                    position = mid * (zoom - ZoomMin) / (1 - ZoomMin);
                }
                else if (zoom > 1)
                {
                    // With ZoomMax 4, zoom 1.75 gives sqrt(0.75 / 3) = 0.5, so the position is 50
                    // + 25 = 75.
                    position = mid + mid * Math.Sqrt((zoom - 1) / (ZoomMax - 1));
                }

                return SlideMin + position;
            }

            return Binding.DoNothing;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Here I try establish a non-linear mapping between a slider point position to a set point position.
            if (value is double position)
            {
                if (position < SlideMin)
                {
                    return ZoomMin;
                }
                else if (position > SlideMax)
                {
                    return ZoomMax;
                }

                double zoom = 1;
                double mid = (SlideMax - SlideMin) / 2;
                // The position is shifted to an offset from SlideMin so it can be compared with
                // mid.
                position -= SlideMin;
                if (position < mid)
                {
                    // Inverse of the lower half: position 25 gives 0.75 * 25 / 50 + 0.25 = 0.625.
                    zoom = (1 - ZoomMin) * position / mid + ZoomMin;
                }
                else if (position > mid)
                {
                    // Inverse of the square root: position 75 gives x = 0.5 and y = 3, so the zoom
                    // is 0.25 * 3 + 1 = 1.75.
                    var x = (position - mid) / mid;
                    var y = ZoomMax - 1;
                    zoom = x * x * y;
                    zoom += 1;
                }

                // Rounding to three decimals removes floating-point noise from the round trip.
                return System.Math.Round(zoom, 3);
            }

            return Binding.DoNothing;
        }
    }
}
