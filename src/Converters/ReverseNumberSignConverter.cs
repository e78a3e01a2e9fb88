/*
 * Negates double values in both directions, so a two-way binding gets the original number back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters
{
    public class ReverseNumberSignConverter : BaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ReverseNumberSign(value);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ReverseNumberSign(value);
        }

        private static object ReverseNumberSign(object value)
        {
            if (value is double doubleVal)
            {
                // For example 2.5 becomes -2.5, and -2.5 becomes 2.5 again.
                return -1 * doubleVal;
            }

            // Any non-double, including int or null, leaves the other side of the binding
            // unchanged.
            return Binding.DoNothing;
        }
    }
}
