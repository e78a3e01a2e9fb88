using System.Threading.Tasks;

namespace QuareFen.Presentation.Dialogs;

/// <summary>Shows a surface until its host closes.</summary>
public interface IDialogPresenter
{
    Task PresentAsync(DialogSurface surface, DialogHost host);
}
