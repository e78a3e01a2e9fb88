/*
 * Maps a WindowState to Visibility for one-way bindings. The value is True when the bound state
 * equals WindowState, otherwise False. The defaults are Normal, Visible and Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Windows
{
    public class WindowStateToVisibilityConverter : IValueConverter
    {
        public WindowState WindowState { get; set; }
        public Visibility True { get; set; }
		public Visibility False { get; set; } = Visibility.Collapsed;

		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A bound value that is not a WindowState makes the cast throw.
            return (WindowState)value == WindowState ? True : False;
        }

		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched, so the binding is effectively
            // one-way.
            return Binding.DoNothing;
        }
    }

}
