using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Returns <c>true</c> or <c>false</c> based upon whether the source string is <c>null</c> or empty.
/// </summary>
public class NullOrEmptyStringToBooleanConverter : BaseValueConverter
{
	/// <summary>
	/// Gets or sets whether the boolean result will be inverse.
	/// </summary>
	public bool Inverse { get; set; }

	/// <summary>
	/// Checks whether the source object is a string and whether is empty or <c>null</c>.
	/// </summary>
	/// <param name="value">The object to check if it is a string and null or empty.</param>
	/// <param name="targetType">The targetType.</param>
	/// <param name="parameter">The parameter.</param>
	/// <param name="culture">The culture to use in the converter.</param>
	/// <returns>True or False</returns>
	public override object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		// Null or a non-string leaves the target unchanged rather than reading as empty.
		if (value is string str)
		{
			// Whitespace counts as empty: "  " gives true.
			var boolResult = string.IsNullOrWhiteSpace(str);
			return this.Inverse ? !boolResult : boolResult;
		}

		return Binding.DoNothing;
	}
}
