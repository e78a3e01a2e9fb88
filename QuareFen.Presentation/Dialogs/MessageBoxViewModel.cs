using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace QuareFen.Presentation.Dialogs;

/// <summary>A message box's content and one answer a button; an answer closes the host.</summary>
public sealed class MessageBoxViewModel
{
    private readonly DialogHost host;

    public MessageBoxViewModel(MessageBoxContent content, DialogHost host)
    {
        Content = content;
        this.host = host;
        Answers = Enumerable.Range(0, content.Buttons.Count).Select(i => (ICommand)new AnswerCommand(this, i)).ToArray();
    }

    public MessageBoxContent Content { get; }

    /// <summary>In step with <see cref="MessageBoxContent.Buttons"/>.</summary>
    public IReadOnlyList<ICommand> Answers { get; }

    /// <summary>The index of the button chosen, or null while none is.</summary>
    public int? Answer { get; private set; }

    private void Choose(int index)
    {
        Answer = index;
        host.Close();
    }

    private sealed class AnswerCommand(MessageBoxViewModel owner, int index) : ICommand
    {
        public event EventHandler? CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter) => owner.Choose(index);
    }
}
