/*
 * Returns the light or dark resource name for an application theme as it is, without resolving it
 * to a URI.
 */
using QuareFen.Wpf.Themes;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters
{
    public class ThemeToMonikerConverter : ThemeToResourceUriConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ApplicationTheme theme)
            {
                // Both names are checked even though only one is returned, so a missing dark name
                // fails under the light theme too.
                Guard.ArgumentIsNotNullOrEmpty(ResourceNameLight, $"{nameof(ResourceNameLight)} cannot be null or empty");
                Guard.ArgumentIsNotNullOrEmpty(ResourceNameDark, $"{nameof(ResourceNameDark)} cannot be null or empty");

                return GetResourceToUse(theme);
            }

            return Binding.DoNothing;
        }
    }
}
