using System.Windows;

namespace QuareFen.Wpf.Dialogs
{
    /// <summary>
    /// The properties that both message box windows share.
    /// </summary>
    public interface IMessageBoxDialog
    {
        string Text { get; set; }

        MessageBoxButton MessageBoxButton { get; set; }

        MessageBoxImage MessageBoxImage { get; set; }

        DataTemplate DialogTemplate { get; set; }
    }
}
