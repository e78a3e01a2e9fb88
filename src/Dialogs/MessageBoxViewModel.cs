/*
 * Fills a message box window from its view model: the title and message text directly, and one
 * button descriptor per content button.
 */
using System.Collections.Generic;
using System.Windows.Input;
using QuareFen.Presentation.Dialogs;

namespace QuareFen.Wpf.Dialogs;

public partial class MessageBoxView : DialogWindowView<MessageBoxViewModel>
{
    public MessageBoxView()
    {
        InitializeComponent();
    }
    
    protected override void OnViewModelAssigned(MessageBoxViewModel viewModel)
    {
        MessageBoxContent content = viewModel.Content;
        Title = content.Title;
        MessageText.Text = content.Message;

        Buttons = ButtonsOf(viewModel);
    }

    /// <summary>
    /// Pairs button i with viewModel.Answers[i], so Answers needs at least as many entries as there
    /// are buttons. The button at DefaultButtonIndex is marked default and the last one cancel.
    /// With three buttons and index 0, the first is default and the third is cancel, and a lone
    /// button at index 0 is both.
    /// </summary>
    private static IReadOnlyList<MessageBoxViewButton> ButtonsOf(MessageBoxViewModel viewModel)
    {
        MessageBoxContent content = viewModel.Content;
        var actions = new List<MessageBoxViewButton>(content.Buttons.Count);
        for (int i = 0; i < content.Buttons.Count; ++i)
        {
            MessageBoxLabel label = content.Buttons[i].Label;
            actions.Add(new MessageBoxViewButton(
                Text: StandardLabels.TextOf(label),
                Command: viewModel.Answers[i],
                IsDefault: i == content.DefaultButtonIndex,
                IsCancel: i == content.Buttons.Count - 1,
                AutomationId: StandardLabels.AutomationIdOf(label)));
        }
        return actions;
    }
}

/// <summary>Presentation-agnostic button descriptor consumed by the WPF <see cref="MessageBoxView"/>.</summary>
public sealed record MessageBoxViewButton(
    string Text,
    ICommand Command,
    bool IsDefault,
    bool IsCancel,
    string? AutomationId);
