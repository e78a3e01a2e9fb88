/*
 * Maps a theme-mode preference to a fixed image key string, with one key each for the light, dark
 * and system-matching modes.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using QuareFen.Wpf.Themes;

namespace QuareFen.Wpf.Converters
{
    public class UserPreferenceThemeModeToImageConverter : BaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is UserPreferenceThemeMode themeModeValue)
            {
                string str;
                switch (themeModeValue)
                {
                    case UserPreferenceThemeMode.Light:
                        str = "Theme_Light_sun";
                        break;

                    case UserPreferenceThemeMode.Dark:
                        str = "Theme_Dark_moon";
                        break;

                    case UserPreferenceThemeMode.System:
                        str = "MatchSystemMode";
                        break;

                    // An undefined enum value, such as an integer cast outside the named members,
                    // yields the literal "None" rather than Binding.DoNothing.
                    default:
                        str = "None";
                        break;
                }

                return str;
            }

            // Values that are not a UserPreferenceThemeMode, including null, return
            // Binding.DoNothing so the target keeps its value.
            return Binding.DoNothing;
        }
    }
}
