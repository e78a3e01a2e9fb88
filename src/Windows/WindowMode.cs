/*
 * A window's display mode: normal, full screen or simplified.
 */
namespace QuareFen.Wpf.Windows
{
    public enum WindowMode
    {
        Normal,
        FullScreen,
        Simplified
    }
}
