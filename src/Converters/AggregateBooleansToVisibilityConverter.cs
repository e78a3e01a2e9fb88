using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace QuareFen.Wpf.Converters;

/// <summary>
/// This converter is used in combining multiple bindings and converting the result of their aggregation
/// to Visibility enum value.
/// </summary>
/// <remarks>
/// This converter does not determine visibility based on bool expression,
/// it rather converts the answer to binary bool expression resulting from aggregating multiple bool bindings.
/// </remarks>
public class AggregateBooleansToVisibilityConverter : BooleanAggregateMultiConverter
{
	/// <summary>
	/// When true:
	/// 	invisible visibility -> Hidden;
	/// When false:
	/// 	invisible visibility -> Collapsed.
	/// </summary>
	public bool HiddenInsteadOfCollapsed { get; set; }

	/// <summary>
	/// Convert value to visibility.
	/// </summary>
	/// <param name="values">Collection of values to convert.</param>
	/// <returns>
	/// Returns visibility enum value.
	/// </returns>
	public override object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
	{
		// The base gives a bool only when every input is a bool and there is at least one.
		object convertResult = base.Convert(values, targetType, parameter, culture);

		if (convertResult is bool boolRes)
		{
			return ConvertToVisibility(boolRes);
		}

		// Leaves the target unchanged while any binding is unresolved or not a bool.
		return Binding.DoNothing;
	}

	private Visibility ConvertToVisibility(bool value)
	{
		if (value == true)
		{
			return Visibility.Visible;
		}
		else
		{
			// Collapsed unless HiddenInsteadOfCollapsed is set; Hidden keeps the element's layout
			// space.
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
