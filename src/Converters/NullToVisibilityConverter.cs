using System;
using System.Windows;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Hides null values, or non-null ones when Inverse is set.
/// </summary>
public sealed class NullToVisibilityConverter : BaseValueConverter
{
	/// <summary>
	/// Convert value
	/// </summary>
	/// <returns>
	/// Visibility
	/// </returns>
	public override object Convert(object value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		bool toReturn = value == null;

		if (this.Inverse)
		{
			toReturn = !toReturn;
		}

		// A true result hides, and Hidden keeps the element's layout space where Collapsed does
		// not.
		Visibility desiredVisibilityWhenTrueMatched = this.HiddenInsteadOfCollapsed ? Visibility.Hidden : Visibility.Collapsed;
		return toReturn ? desiredVisibilityWhenTrueMatched : Visibility.Visible;
	}

	/// <summary>
	/// Gets or sets a value indicating whether the intended unconditional visibility value is
	/// <see cref="Visibility.Hidden" />. If <c>false</c>, the default value is
	/// <see cref="Visibility.Collapsed" />.
	/// </summary>
	public bool HiddenInsteadOfCollapsed { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether inverse occurs.
	/// </summary>
	public bool Inverse { get; set; }
}
