/*
 * Inserts a string value into the format string given as the converter parameter, e.g. "Total:
 * {0}" with "5" gives "Total: 5".
 */
using System;
using System.Globalization;

namespace QuareFen.Wpf.Converters
{
    public class TextWithFormatConverter : BaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var format = parameter as string;
            var textValue = value as string;

            if (!string.IsNullOrEmpty(format) && !string.IsNullOrEmpty(textValue))
            {
                return string.Format(format, textValue);
            }

            // A missing format or an empty or non-string value is passed through unchanged.
            return value;
        }
    }
}
