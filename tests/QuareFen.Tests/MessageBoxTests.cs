/*
 * Tests how message box buttons get their text and automation id from a label, and how answering
 * and reopening drive DialogHost. A label's own text beats its standard kind, even when that text
 * is empty, while the id comes only from the kind. Answering records the chosen button's index and
 * completes the host's Closed task, and Reopen hands out a new Closed only after the host has
 * closed.
 */
using QuareFen.Presentation.Dialogs;
using QuareFen.Wpf.Dialogs;
using Xunit;

namespace QuareFen.Tests;

public class MessageBoxTests
{
    [Fact]
    public void StandardLabels_GiveTheTextAndAutomationIdOfEachButton()
    {
        // A null first argument means the label has no own text, so its standard kind supplies it.
        var yes = new MessageBoxLabel(null, StandardLabel.Yes);
        var cancel = new MessageBoxLabel(null, StandardLabel.Cancel);

        Assert.Equal(("Yes", "YesButton"), (StandardLabels.TextOf(yes), StandardLabels.AutomationIdOf(yes)));
        Assert.Equal(("Cancel", "CancelButton"), (StandardLabels.TextOf(cancel), StandardLabels.AutomationIdOf(cancel)));
    }

    [Fact]
    public void StandardLabels_OwnTextWinsEvenWhenEmpty()
    {
        var label = new MessageBoxLabel(string.Empty, StandardLabel.Ok);

        Assert.Equal(string.Empty, StandardLabels.TextOf(label));
        Assert.Equal("OkButton", StandardLabels.AutomationIdOf(label));
    }

    [Fact]
    public void StandardLabels_NeitherTextNorKind_GivesEmptyTextAndNoId()
    {
        var label = new MessageBoxLabel(null, null);

        Assert.Equal(string.Empty, StandardLabels.TextOf(label));
        Assert.Null(StandardLabels.AutomationIdOf(label));
    }

    [Fact]
    public void Answer_RecordsTheButtonAndClosesTheHost()
    {
        var host = new DialogHost(new DialogSurface(new object(), new object()));
        var content = new MessageBoxContent("Save", "Save changes?", MessageBoxSeverity.Question,
            [new(new(null, StandardLabel.Yes)), new(new(null, StandardLabel.No))], 0);
        var viewModel = new MessageBoxViewModel(content, host);

        // Index 1 is the No answer, so Answer is expected to be 1.
        viewModel.Answers[1].Execute(null);

        Assert.Equal(1, viewModel.Answer);
        Assert.True(host.Closed.IsCompleted);
    }

    [Fact]
    public void Reopen_GivesANewClosedOnlyAfterAClose()
    {
        var host = new DialogHost(new DialogSurface(new object(), new object()));
        var open = host.Closed;

        // The host is still open here, so Reopen keeps the same Closed task.
        host.Reopen();
        Assert.Same(open, host.Closed);

        host.Close();
        // After a close, Reopen gives a fresh Closed task and clears IsClosed.
        host.Reopen();
        Assert.NotSame(open, host.Closed);
        Assert.False(host.IsClosed);
    }
}
