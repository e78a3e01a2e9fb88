using System;
using System.Windows;

namespace QuareFen.Wpf.Dialogs;

/// <summary>Shells presentation objects in WPF <see cref="Window"/>s.</summary>
public sealed class WindowDialogShell : IWpfDialogShell
{
    public Window Shell(object view)
    {
        ArgumentNullException.ThrowIfNull(view);
        // A view that is not a Window yields null; null itself throws.
        return (view as Window)!;
    }
}
