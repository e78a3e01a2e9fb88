using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Represents a converter that converts an enum value to a boolean value.
/// </summary>
public class EnumToBooleanConverter : BaseValueConverter
{
	/// <summary>
	/// Gets or sets a value indicating whether inverse occurs.
	/// </summary>
	public bool Inverse { get; set; }

	/// <summary>
	/// Converts a value to a boolean value.
	/// </summary>
	/// <param name="value">Enum value type.</param>
	/// <param name="targetType">The targetType.</param>
	/// <param name="parameter">The parameter.</param>
	/// <param name="culture">The culture.</param>
	/// <returns>Boolean value.</returns>
	public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		// Null gives false even with Inverse set.
		if (value == null)
		{
			return false;
		}

		// Enum and parameter are compared by their int values, so the parameter must convert to
		// int; a string like "2" does, a member name does not.
		var enumVal = (int)System.Convert.ChangeType(value, typeof(int));
		var paramVal = (int)System.Convert.ChangeType(parameter, typeof(int));

		return this.Inverse
			? !enumVal.Equals(paramVal)
			: enumVal.Equals(paramVal);
	}

	/// <summary>
	/// Converts a boolean value to an enum value.
	/// </summary>
	/// <param name="value">Boolean value type.</param>
	/// <param name="targetType">The targetType.</param>
	/// <param name="parameter">The parameter.</param>
	/// <param name="culture">The culture to use in the converter.</param>
	/// <returns>Enum value.</returns>
	public override object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		// Checking returns the parameter as given; unchecking leaves the source unchanged, so the
		// option that was checked next sets the value.
		return this.Inverse
			? value.Equals(false) ? parameter! : Binding.DoNothing
			: value.Equals(true) ? parameter! : Binding.DoNothing;
	}
}
