using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Converts a binding that will use multiple booleans into a visibility.
/// </summary>
public class MultiBooleanToVisibilityConverter : BaseMultiValueConverter
{
	/// <summary>
	/// Gets or sets a value indicating whether the intended unconditional visibility value is
	/// <see cref="Visibility.Hidden" />. If <c>false</c>, the default value is <see cref="Visibility.Collapsed"/>.
	/// </summary>
	public bool HiddenInsteadOfCollapsed { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether inverse occurs.
	/// </summary>
	public bool Inverse { get; set; }

	/// <summary>
	/// Gets or sets the boolean operator.
	/// </summary>
	public BooleanOperator? AggregateOperator { get; set; }

	/// <summary>
	/// Aggregates multiple boolean inputs into a visibility.
	/// </summary>
	/// <param name="values">The boolean values.</param>
	/// <param name="targetType">No use.</param>
	/// <param name="parameter">No use.</param>
	/// <param name="culture">No use.</param>
	/// <returns>
	/// Returns a <see cref="Visibility" />.
	/// </returns>
	public override object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
	{
		// Null leaves the target unchanged, but an empty array passes through: And gives Visible
		// and Or gives the invisible value.
		if (values != null)
		{
			// A single non-bool, such as an unresolved binding, leaves the target unchanged.
			if (values.All(v => v is bool))
			{
				List<bool> boolValues = values.Cast<bool>().ToList();

				if (this.Inverse)
				{
					// Inverse flips each input before aggregation, so Inverse with And over {true,
					// false} hides, since not every flipped value is true.
					this.Invert(boolValues);
				}

				bool visible = false;

				// Only Or uses Any; And or no operator requires all inputs true.
				if (this.AggregateOperator == BooleanOperator.Or)
				{
					visible = boolValues.Any(v => v);
				}
				else
				{
					visible = boolValues.All(v => v);
				}

				return this.ConvertToVisibility(visible);
			}
		}

		return Binding.DoNothing;
	}

	private void Invert(List<bool> boolValues)
	{
		for (int i = 0; i < boolValues.Count; i++)
		{
			boolValues[i] = !boolValues[i];
		}
	}

	private Visibility ConvertToVisibility(bool value)
	{
		if (value == true)
		{
			return Visibility.Visible;
		}
		else
		{
			if (this.HiddenInsteadOfCollapsed == false)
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
