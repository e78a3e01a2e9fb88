using System.Windows.Media;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Select a given color value and return a <see cref="SolidColorBrush"/> having as
/// color the given one.
/// </summary>
public class ColorToBrushConverter : BaseValueConverter
{
	/// <summary>
	/// Converts a color to a <see cref="SolidColorBrush"/>.
	/// </summary>
	/// <param name="value">Color value.</param>
	/// <param name="targetType">No use.</param>
	/// <param name="parameter">No use.</param>
	/// <param name="culture">No use.</param>
	/// <returns>The <see cref="SolidColorBrush"/>.</returns>
	public override object Convert(object value, System.Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		// A new brush every call; a null value keeps the brush's default colour.
		var brush = new SolidColorBrush();

		if (value != null)
		{
			// A non-null value that is not a Color throws on unboxing.
			brush.Color = (Color)value;
		}

		return brush;
	}

	/// <summary>
	/// Converts a <see cref="SolidColorBrush"/> to a <see cref="Color"/>.
	/// </summary>
	/// <param name="value"><see cref="SolidColorBrush"/> value.</param>
	/// <param name="targetType">No use.</param>
	/// <param name="parameter">No use.</param>
	/// <param name="culture">No use.</param>
	/// <returns>The color value.</returns>
	public override object? ConvertBack(object value, System.Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		if (value is SolidColorBrush solid)
		{
			return solid.Color;
		}

		// Brushes other than a SolidColorBrush give null.
		return null;
	}
}
