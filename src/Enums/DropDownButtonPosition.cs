namespace QuareFen.Wpf.Enums
{
    /// <summary>
    /// Where a drop-down button's arrow stands; names the visual state "DropDownButtonAt" + value.
    /// </summary>
    public enum DropDownButtonPosition
    {
        Right
    }
}
