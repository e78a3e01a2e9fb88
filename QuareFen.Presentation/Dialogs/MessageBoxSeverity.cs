/*
 * The kind of message a MessageBoxContent carries, such as Warning or Question.
 */
namespace QuareFen.Presentation.Dialogs;

public enum MessageBoxSeverity
{
    Information,
    Warning,
    Error,
    Question,
}
