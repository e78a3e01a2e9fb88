using System;
using System.Globalization;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// Converters numbers to booleans.
/// </summary>
public class CompareNumbersToBooleanConverter : BaseValueConverter
{
	/// <summary>
	/// Gets or sets the comparison number.
	/// </summary>
	public int ComparisonNumber { get; set; }

	/// <summary>
	/// Gets or sets the comparison operator.
	/// </summary>
	public ComparisonOperator ComparisonOperator { get; set; }

	/// <summary>
	/// Compares a number with <see cref="ComparisonNumber"/> using <see cref="ComparisonOperator"/>.
	/// </summary>
	/// <param name="value">The number to compare.</param>
	/// <param name="targetType">No use.</param>
	/// <param name="parameter">No use.</param>
	/// <param name="culture">No use.</param>
	/// <returns>Returns the result of the comparison.</returns>
	public override object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
	{
		bool convertResult = false;

		// Only a boxed int is compared; long, double or strings leave the target unchanged.
		if (value is int number)
		{
			// With ComparisonNumber 3 and LessThan, 2 gives true and 3 gives false; an operator
			// not listed gives false.
			switch (this.ComparisonOperator)
			{
				case ComparisonOperator.Equal:
					convertResult = (number == this.ComparisonNumber);
					break;
				case ComparisonOperator.NotEqual:
					convertResult = (number != this.ComparisonNumber);
					break;
				case ComparisonOperator.LessThan:
					convertResult = (number < this.ComparisonNumber);
					break;
				case ComparisonOperator.LessThanOrEqual:
					convertResult = (number <= this.ComparisonNumber);
					break;
				case ComparisonOperator.GreaterThan:
					convertResult = (number > this.ComparisonNumber);
					break;
				case ComparisonOperator.GreaterThanOrEqual:
					convertResult = (number >= this.ComparisonNumber);
					break;
			}

			return convertResult;
		}

		return Binding.DoNothing;
	}
}
