namespace QuareFen.Wpf.Converters;

/// <summary>
/// How several booleans are combined into one.
/// </summary>
public enum BooleanOperator
{
	And,
	Or
}
