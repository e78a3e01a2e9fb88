/*
 * Compares a string value with EqualsTo using ordinal, case-sensitive equality and returns the
 * boolean, negated when Inverse is set.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters
{
    public class StringEqualityToBooleanConverter : BaseValueConverter
    {
        public string EqualsTo { get; set; }
        
        public bool Inverse { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string valueStr)
            {
                var result = valueStr == EqualsTo;
                if (Inverse)
                {
                    result = !result;
                }

                return result;
            }

            // Non-string input, including null, returns Binding.DoNothing rather than false, even
            // when Inverse is set.
            return Binding.DoNothing;
        }
    }
}
