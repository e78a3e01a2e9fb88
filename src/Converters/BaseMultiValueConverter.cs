using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Defines the base class for a multi-value converter, with partial markup extension implementation.
/// <para>
/// A multi-value converter is used to convert multiple source values to a single third
/// value, or, in situations where data flows out of the target: convert a single third
/// value to multiple source values.
/// </para><para>
/// Using this general converter, saves writing a converter for each extension method of our converters.
/// </para>
/// </summary>
public abstract class BaseMultiValueConverter : MarkupExtension, IMultiValueConverter
{
	/// <inheritdoc />
	public override object ProvideValue(IServiceProvider serviceProvider)
	{
		// Returning this lets the converter be written inline in markup, giving one instance per
		// use.
		return this;
	}

	/// <inheritdoc />
	public abstract object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture);

	/// <inheritdoc />
	public virtual object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo culture)
	{
		// A single Binding.DoNothing, whatever the number of target types, leaves the sources
		// unchanged.
		return new[] { Binding.DoNothing };
	}
}
