namespace QuareFen.Wpf.UIAutomation
{
    /// <summary>
    /// Marks a control whose content is created only when it is first needed.
    /// </summary>
    public interface ILazyLoadableControl
    {
    }
}
