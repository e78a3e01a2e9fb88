using System.Windows.Data;
using QuareFen.Localization.Resources;
using QuareFen.Wpf.Themes;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Converter which takes care of given <see cref="ApplicationTheme"/> and transforms it into corresponding label, based on it.
/// </summary>
public class ApplicationThemeToStringConverter : BaseValueConverter
{
	/// <summary>
	/// Takes the application theme from the current application and returns the appropriate theme label.
	/// </summary>
	/// <param name="value">The application theme</param>
	/// <returns>Returns the appropriate theme label</returns>
	public override object Convert(object value, System.Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		// Any value that is not an ApplicationTheme leaves the target unchanged.
		if (value is ApplicationTheme applicationTheme)
		{
			string styleKey;

			// Determine if we have light or dark theme and returns the corresponding label
			switch (applicationTheme)
			{
				case ApplicationTheme.Light:
					{
						// Light and Dark come from the localized shared strings.
						styleKey = SharedStrings.LightDocumentThemeLabel;
						break;
					}
				case ApplicationTheme.Dark:
					{
						styleKey = SharedStrings.DarkDocumentThemeLabel;
						break;
					}
				default:
					{
						// Other themes get the literal text "None", not a localized label.
						styleKey = "None";
						break;
					}
			}

			return styleKey;
		}

		return Binding.DoNothing;
	}
}
