using System.Threading.Tasks;

namespace QuareFen.Presentation.Dialogs;

/// <summary>A dialog's lifetime over the surface that opened it.</summary>
public sealed class DialogHost
{
    private TaskCompletionSource closed = new();

    public DialogHost(DialogSurface owner)
    {
        Owner = owner;
    }

    /// <summary>The surface the dialog opens over.</summary>
    public DialogSurface Owner { get; }

    /// <summary>Completes when the dialog closes.</summary>
    public Task Closed => closed.Task;

    public bool IsClosed => closed.Task.IsCompleted;

    /// <summary>Completes <see cref="Closed"/>; a second close does nothing.</summary>
    public void Close() => closed.TrySetResult();

    /// <summary>After a close, gives a new <see cref="Closed"/> that has not completed; otherwise does nothing.</summary>
    public void Reopen()
    {
        if (IsClosed)
        {
            closed = new TaskCompletionSource();
        }
    }
}
