/*
 * Flags for ChromeWindow's frame; ChromeWindow defaults to HasMinimizeButton.
 */
using System;

namespace QuareFen.Wpf.Windows
{
    [Flags]
    public enum ChromeWindowStyles
    {
        None = 0,
        HasMinimizeButton = 1
    }
}
