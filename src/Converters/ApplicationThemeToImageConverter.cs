using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using QuareFen.Wpf.Themes;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Converter which takes care of given <see cref="ApplicationTheme"/> and transforms it into corresponding image resource key, based on it.
/// </summary>
public class ApplicationThemeToImageConverter : BaseValueConverter
{
	/// <summary>
	/// Takes the application theme from the current application and returns the appropriate image key.
	/// </summary>
	/// <param name="value">The application theme</param>
	/// <returns>Returns the appropriate resource key of image</returns>
	public override object Convert(object value, System.Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		// Any value that is not an ApplicationTheme leaves the target unchanged.
		if (value is ApplicationTheme applicationTheme)
		{
			string styleKey;

			// Determine if we have light or dark theme and returns the corresponding image key
			switch (applicationTheme)
			{
				case ApplicationTheme.Light:
					{
						// The result is a resource key as a string, not the image; the binding
						// side must look it up.
						styleKey = "LightPage";
						break;
					}
				case ApplicationTheme.Dark:
					{
						styleKey = "DarkPage";
						break;
					}
				default:
					{
						// Themes other than Light and Dark get the key "None".
						styleKey = "None";
						break;
					}
			}

			return styleKey;
		}

		return Binding.DoNothing;
	}
}
