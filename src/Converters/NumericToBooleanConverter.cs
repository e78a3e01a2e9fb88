/*
 * Converts a boxed number to true when it is strictly greater than zero; InvertValue negates the
 * result.
 */
using System;
using System.Globalization;

namespace QuareFen.Wpf.Converters
{
    public class NumericToBooleanConverter : BaseValueConverter
    {
        public bool InvertValue { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only these primitive types are matched, so 3 gives true while 0, -2.5, NaN, null,
            // strings and other types all give false.
            bool result = value switch
            {
                int intVal => intVal > 0,
                long longVal => longVal > 0,
                float floatVal => floatVal > 0,
                double doubleVal => doubleVal > 0,
                decimal decimalVal => decimalVal > 0,
                short shortVal => shortVal > 0,
                byte byteVal => byteVal > 0,
                sbyte sbyteVal => sbyteVal > 0,
                uint uintVal => uintVal > 0,
                ulong ulongVal => ulongVal > 0,
                ushort ushortVal => ushortVal > 0,

                _ => false
            };

            // Inversion runs after matching, so with InvertValue set, null or non-numeric input
            // returns true.
            if (InvertValue)
            {
                result = !result;
            }

            return result;
        }
    }
}
