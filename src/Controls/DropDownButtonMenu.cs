using System.Windows.Controls;

namespace QuareFen.Wpf.Controls
{
    /// <summary>
    /// ContextMenu for which we allow similar customization as DropDownButton allows
    /// </summary>
    public class DropDownButtonMenu : ContextMenu
    {
    }
}
