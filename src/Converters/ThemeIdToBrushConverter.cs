/*
 * Looks up a Brush in the application resources by the bound string key, using DefaultColorKey
 * when the value is not a string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace QuareFen.Wpf.Converters
{
    public class ThemeIdToBrushConverter : BaseValueConverter
    {
        private string defaultColorKey;
        public string DefaultColorKey
        {
            // Reading the key while it is unset throws, so a null or non-string value fails unless
            // DefaultColorKey is set.
            get => defaultColorKey ?? throw new NotImplementedException("If you want to pass null to the converter in order to reset to default value, you MUST set DefaultColorKey in xaml!");
            set => defaultColorKey = value;
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var colorKey = (value as string) ?? DefaultColorKey;
            // A key that is missing or maps to a resource that is not a Brush leaves the target
            // unchanged.
            return Application.Current.Resources[colorKey] is Brush brush
                ? brush
                : Binding.DoNothing;
        }
    }
}
