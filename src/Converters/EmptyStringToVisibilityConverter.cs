using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Represents a converter that converts a the string.Empty value to a visibility enum value.
/// </summary>
[ValueConversion(typeof(string), typeof(Visibility))]
public class EmptyStringToVisibilityConverter : BaseValueConverter
{
	/// <summary>
	/// Gets or sets a value indicating whether the intended unconditional visibility value is
	/// <see cref="Visibility.Hidden" />. If <c>false</c>, the default value is
	/// <see cref="Visibility.Collapsed" />.
	/// </summary>
	public bool HiddenInsteadOfCollapsed { get; set; }

	/// <summary>
	/// Converts a value that checks if a string value is empty or null(true) and a visibility target, to a
	/// visibility enum value.
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="targetType">The targetType.</param>
	/// <param name="parameter">The parameter.</param>
	/// <param name="culture">The culture to use in the converter.</param>
	/// <returns>Visibility enum value.</returns>
	public override object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		// A non-string leaves the target unchanged; null counts as empty and hides the element.
		string? stringValue = value as string;

		if (stringValue != null || value == null)
		{
			// Whitespace counts as empty: "  " hides, " a " shows.
			bool isEmpty = string.IsNullOrWhiteSpace(stringValue);
			return this.ConvertToVisibility(isEmpty);
		}

		return Binding.DoNothing;
	}

	private Visibility ConvertToVisibility(bool isStringEmpty)
	{
		if (!isStringEmpty)
		{
			return Visibility.Visible;
		}
		else
		{
			return this.GetInvisibleVisibility(this.HiddenInsteadOfCollapsed);
		}
	}

	private Visibility GetInvisibleVisibility(bool hiddenInsteadOfCollapsed)
	{
		if (!hiddenInsteadOfCollapsed)
		{
			return Visibility.Collapsed;
		}
		else
		{
			return Visibility.Hidden;
		}
	}
}
