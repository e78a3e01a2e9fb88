using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Multivalueconverter converts multiple arguments to a string value using the "Format" property.
/// </summary>
public class MultiParamsFormatConverter : BaseMultiValueConverter
{
	/// <summary>
	/// Gets or sets the Format string which is used to format the multi-params toa string.
	/// </summary>
	public string? Format { get; set; }

	/// <summary>
	/// In the converter multiple arguments will be converted to a string value using :
	/// string.Format(this.Format, values).
	/// </summary>
	/// <param name="values">The values collection.</param>
	/// <param name="targetType">No use.</param>
	/// <param name="parameter">No use.</param>
	/// <param name="culture">No use.</param>
	/// <returns>The new string using string.Format.</returns>
	public override object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
	{
		// Null or an empty Format leaves the target unchanged.
		if (!string.IsNullOrEmpty(this.Format))
		{
			// Uses the current culture, not the culture passed in; "{0} of {1}" with 3 and 10
			// gives "3 of 10", and too few values throw a FormatException.
			return string.Format(this.Format, values);
		}

		return Binding.DoNothing;
	}
}
