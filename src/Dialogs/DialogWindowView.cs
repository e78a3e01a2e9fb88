using System.Windows;

namespace QuareFen.Wpf.Dialogs;

/// <summary>
/// A dialog window that is told when a view model of its type becomes its data context.
/// </summary>
public abstract class DialogWindowView<TViewModel> : OfficeSuiteDialogWindow
    where TViewModel : class
{
    protected DialogWindowView()
    {
        DataContextChanged += OnDataContextChanged;
    }

    protected abstract void OnViewModelAssigned(TViewModel viewModel);

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is TViewModel viewModel)
        {
            OnViewModelAssigned(viewModel);
        }
    }
}
