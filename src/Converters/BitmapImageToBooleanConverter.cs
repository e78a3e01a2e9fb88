using System.Windows.Media.Imaging;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// This converter is used to convert a BitmapImage to boolean value.
/// If the BitmapImage is not null it will return true else false.
/// </summary>
public class BitmapImageToBooleanConverter : BaseValueConverter
{
	/// <summary>
	/// Converts value.
	/// Checks if value is of type BitmapImage.
	/// </summary>
	/// <param name="value">a value.</param>
	/// <param name="targetType">type.</param>
	/// <param name="parameter">object as parameter.</param>
	/// <param name="culture">culture object.</param>
	/// <returns>Returns true if value is of type Bitmap Image else returns false.</returns>
	public override object Convert(object value, System.Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		// Only a BitmapImage counts; null or any other image source type gives false.
		return value is BitmapImage;
	}
}
