/*
 * Title bar kinds a window can use; Default is the only value.
 */
namespace QuareFen.Wpf.Windows
{
    public enum WindowTitleBarType
    {
        Default
    }
}
