using System.Windows;

namespace QuareFen.Wpf.Dialogs;

/// <summary>A source of windows for dialog views.</summary>
public interface IWpfDialogShell
{
    /// <summary>The window that shows <paramref name="view"/>, or null when this shell does not show it.</summary>
    Window Shell(object view);
}
