using QuareFen.Wpf.Themes;
using System;
using System.Globalization;

namespace QuareFen.Wpf.Converters
{
    /// <summary>
    /// Converter for icons that use different convention to find the icon based on the application theme.
    /// The icon have to embed either a "_Light" or a "_Dark" postfix depending on the application theme.
    /// </summary>
    public class ThemedIconConverter : BaseValueConverter
    {
        /// <summary>
        /// Base icon id. The theme suffix is appended directly with no separator, so "Save" becomes
        /// "Save_Dark".
        /// </summary>
        public string IconId { get; set; }

        public string DarkPrefix { get; set; } = "_Dark";

        public string LightPrefix { get; set; } = "_Light";

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Dark selects the dark suffix. Every other theme value, including ones added
            // later, falls back to the light suffix.
            if (value is ApplicationTheme applicationTheme)
            {
                switch (applicationTheme)
                {
                    case ApplicationTheme.Dark:
                        return IconId + DarkPrefix;

                    default:
                        return IconId + LightPrefix;
                }
            }

            // Non-theme values pass through unchanged rather than returning DoNothing.
            return value;
        }
    }
}
