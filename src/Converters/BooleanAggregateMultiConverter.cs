using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// This converter is used in combining multiple bindings and converting the result of their aggregation
/// to boolean enum value.
/// </summary>
public class BooleanAggregateMultiConverter : BaseMultiValueConverter
{
	private const BooleanOperator DefaultBooleanOperator = BooleanOperator.And;

	/// <summary>
	/// Initializes a new instance of the <see cref="BooleanAggregateMultiConverter"/> class.
	/// </summary>
	public BooleanAggregateMultiConverter()
	{
		// And is the default, so all inputs must be true.
		this.AggregateOperator = BooleanOperator.And;
	}

	/// <summary>
	/// Gets or sets the boolean operator.
	/// </summary>
	public BooleanOperator AggregateOperator { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether inverse occurs.
	/// </summary>
	public bool Inverse { get; set; }

	/// <summary>
	/// Convert a variable-length collection of boolean values.
	/// </summary>
	/// <param name="values">Boolean values to aggregate.</param>
	/// <param name="targetType">No use.</param>
	/// <param name="parameter">No use.</param>
	/// <param name="culture">No use.</param>
	/// <returns>The result of applying the aggregation operator over the collection of boolean values.</returns>
	public override object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
	{
		bool convertResult = false;

		// Null or no values leave the target unchanged, rather than And over nothing giving true.
		if (values != null && values.Length != 0)
		{
			// A single non-bool, such as an unresolved binding, leaves the target unchanged.
			if (values.All(v => v is bool))
			{
				IEnumerable<bool> boolValues = values.Cast<bool>();

				switch (this.AggregateOperator)
				{
					case BooleanOperator.And:
						convertResult = boolValues.All(val => val);
						break;
					case BooleanOperator.Or:
						convertResult = boolValues.Any(val => val);
						break;
					default:
						// Thrown for an operator value outside And and Or.
						throw new NullReferenceException("Property 'AggregateOperator' not set.");
				}

				// Invert the result if necessary
				if (this.Inverse)
				{
					// Inverse applies after aggregation: And with Inverse over {true, false} gives
					// true, since All is false.
					convertResult = !convertResult;
				}

				return convertResult;
			}
		}

		return Binding.DoNothing;
	}
}
