using System;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Returns true if the value is null, unless <see cref="InvertValue"/> is set.
/// </summary>
public class NullToBooleanConverter : BaseValueConverter
{
	/// <summary>
	/// Flips the result, so non-null gives true.
	/// </summary>
	public bool InvertValue { get; set; }

	/// <summary>
	/// Convert value
	/// </summary>
	/// <returns>
	/// Boolean
	/// </returns>
	public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture = null)
	{
		// Any non-null value, an empty string included, gives false.
		bool toReturn = false;
		if (value == null)
		{
			toReturn = true;
		}

		if (this.InvertValue)
		{
			toReturn = !toReturn;
		}

		return toReturn;
	}
}
