using System;
using System.Globalization;
using System.Windows;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Represents a conditional converter that conditionally converts value to/from boolean from/to a visibility value.
/// </summary>
public class BooleanToVisibilityConverter : BaseValueConverter
{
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

	/// <inheritdoc />
	public override object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		// Null or a non-bool reads as false, so it hides, or shows when Inverse is set.
		bool isTrue = GetBoolean(value);
		bool toVisible;
		if (Inverse)
		{
			toVisible = !isTrue;
		}
		else
		{
			toVisible = isTrue;
		}

		return ConvertToVisibility(toVisible);
	}

	/// <inheritdoc />
	public override object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		// The visibility is read back by name, so a Visibility value or its name string both work.
		Visibility visibility = GetVisibility(value);

		bool convertResult = ConvertToBoolean(visibility);

		if (Inverse)
		{
			return !convertResult;
		}
		else
		{
			return convertResult;
		}
	}

	/// <summary>
	/// Converts <paramref name="value"/> to boolean.
	/// If the value is not boolean, it will always return false.
	/// </summary>
	private bool GetBoolean(object value)
	{
		// Gives true only for a boxed true.
		if (value is bool && (bool)value)
		{
			return (bool)value;
		}

		return false;
	}

	/// <summary>
	/// Converts <paramref name="value"/> which is a visibility to boolean.
	/// </summary>
	private bool ConvertToBoolean(Visibility value)
	{
		// With Hidden in use, only Hidden reads as false and Collapsed reads as true; otherwise
		// only Visible reads as true.
		if (HiddenInsteadOfCollapsed)
		{
			if (value == Visibility.Hidden)
			{
				return false;
			}

			return true;
		}
		else
		{
			if (value == Visibility.Visible)
			{
				return true;
			}

			return false;
		}
	}

	private Visibility GetVisibility(object value)
	{
		// A null value throws here, and a name that is not a Visibility member throws from
		// Enum.Parse.
		return (Visibility)Enum.Parse(typeof(Visibility), value.ToString());
	}

	/// <summary>
	/// Converts a known boolean value to <see cref="Visibility" />
	/// </summary>
	/// <param name="value">If <c>true</c>, <see cref="Visibility.Visible" /> is returned.</param>
	/// <returns>
	/// Returns <see cref="Visibility.Visible" />, or, if <paramref name="value" /> is
	/// <c>false</c>:
	/// If <see cref="HiddenInsteadOfCollapsed" /> is <c>true</c>, <see cref="Visibility.Hidden" />
	/// , otherwise, <see cref="Visibility.Collapsed" />
	/// </returns>
	private Visibility ConvertToVisibility(bool value)
	{
		if (value == true)
		{
			return Visibility.Visible;
		}
		else
		{
			if (HiddenInsteadOfCollapsed == false)
			{
				return Visibility.Collapsed;
			}
			else
			{
				return Visibility.Hidden;
			}
		}
	}
}
