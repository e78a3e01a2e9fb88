/*
 * Maps an application theme to a gif resource URI: the base class picks the light or dark resource
 * name, and the configured resolver turns it into a URI.
 */
using QuareFen.Wpf.Themes;
using QuareFen.Wpf.ResourceResolution;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters
{
    public class ThemeToGifUriConverter : ThemeToResourceUriConverter
    {
        public IResourceUriResolver ResourceUriResolver { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ApplicationTheme theme)
            {
                // All three settings are checked only when a theme value arrives, so a
                // misconfigured converter fails during conversion, not when it is created.
                Guard.ArgumentIsNotNull(ResourceUriResolver, $"{nameof(ResourceUriResolver)} cannot be null");
                Guard.ArgumentIsNotNullOrEmpty(ResourceNameLight, $"{nameof(ResourceNameLight)} cannot be null or empty");
                Guard.ArgumentIsNotNullOrEmpty(ResourceNameDark, $"{nameof(ResourceNameDark)} cannot be null or empty");

                var resource = GetResourceToUse(theme);
                return ResourceUriResolver.Resolve(resource, "gif");
            }

            // Values that are not an ApplicationTheme leave the target unchanged.
            return Binding.DoNothing;
        }
    }
}
