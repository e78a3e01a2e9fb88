namespace QuareFen.Wpf.Converters;

/// <summary>
/// How a number is compared with another.
/// </summary>
public enum ComparisonOperator
{
	Equal,
	NotEqual,
	LessThan,
	LessThanOrEqual,
	GreaterThan,
	GreaterThanOrEqual
}
