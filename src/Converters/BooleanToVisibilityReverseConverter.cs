/*
 * Inverts a default-configured BooleanToVisibilityConverter: Convert turns its Collapsed into
 * Visible and anything else into Collapsed, and ConvertBack negates its boolean.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

public class BooleanToVisibilityReverseConverter : BaseValueConverter, IValueConverter
{
	private readonly BooleanToVisibilityConverter straightConverter = new();

	public override object Convert(object value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		// For example, true gives Visible from the inner converter and so Collapsed here, while
		// false, null or a non-bool gives Collapsed and so Visible.
		return this.straightConverter.Convert(value, targetType, parameter, culture).Equals(Visibility.Collapsed)
			? Visibility.Visible
			: Visibility.Collapsed;
	}

	public override object ConvertBack(object value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
	{
		return !(bool)this.straightConverter.ConvertBack(value, targetType, parameter, culture);
	}
}
