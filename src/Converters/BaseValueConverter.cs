using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Defines the base class for a value converter, with partial markup extension implementation.
/// </summary>
public abstract class BaseValueConverter : MarkupExtension, IValueConverter
{
	/// <inheritdoc />
	public override object ProvideValue(IServiceProvider serviceProvider)
	{
		// Returning this lets the converter be written inline in markup, giving one instance per
		// use.
		return this;
	}

	/// <inheritdoc />
	public abstract object Convert(object value, Type targetType, object? parameter, CultureInfo culture);

	/// <inheritdoc />
	public virtual object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		// Leaves the source unchanged.
		return Binding.DoNothing;
	}
}
