/*
 * Pulls the first newly selected item out of SelectionChangedEventArgs.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters
{
    public class SelectionChangedEventArgsConverter : BaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // When the event only removed items, or the value is not such args, the binding is
            // left untouched.
            if (value is SelectionChangedEventArgs args && args.AddedItems.Count > 0)
            {
                return args.AddedItems[0];
            }

            return Binding.DoNothing;
        }
    }
}
