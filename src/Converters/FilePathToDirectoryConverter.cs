using System.Globalization;
using System.IO;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// File path to directory converter.
/// </summary>
public class FilePathToDirectoryConverter : BaseValueConverter
{
	/// <summary>
	/// Converts file path to directory path.
	/// </summary>
	/// <returns>
	/// Returns directory path or empty <see cref="string"/> if value not valid.
	/// </returns>
	public override object Convert(object value, System.Type targetType, object? parameter, CultureInfo culture)
	{
		var filePath = value as string;

		// Null, a non-string or an empty string gives an empty string.
		if (filePath == null || string.IsNullOrEmpty(filePath))
		{
			return string.Empty;
		}

		// For example, C:\docs\a.txt gives C:\docs; a root path gives null and a bare file name
		// gives an empty string.
		return Path.GetDirectoryName(filePath);
	}
}
