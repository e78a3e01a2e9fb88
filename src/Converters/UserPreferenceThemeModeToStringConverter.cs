/*
 * Maps a theme-mode preference to its display label from SharedStrings, ignoring the converter's
 * culture argument.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using QuareFen.Localization.Resources;
using QuareFen.Wpf.Themes;

namespace QuareFen.Wpf.Converters
{
    public class UserPreferenceThemeModeToStringConverter : BaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is UserPreferenceThemeMode themeModeValue)
            {
                string str;
                switch (themeModeValue)
                {
                    case UserPreferenceThemeMode.Light:
                        str = SharedStrings.LightThemeLabel;
                        break;
                    
                    case UserPreferenceThemeMode.Dark:
                        str = SharedStrings.DarkThemeLabel;
                        break;
                    
                    case UserPreferenceThemeMode.System:
                        // The system-matching mode is shown with the Windows theme label.
                        str = SharedStrings.WindowsThemeLabel;
                        break;
                    
                    default:
                        // Unrecognized enum values fall back to the literal "None", which does not
                        // come from SharedStrings, unlike the three labels above.
                        str = "None";
                        break;
                }

                return str;
            }

            // Input that is not a UserPreferenceThemeMode, including null, leaves the target
            // unchanged.
            return Binding.DoNothing;
        }
    }
}
