using System.Collections.Generic;

namespace QuareFen.Presentation.Dialogs;

/// <summary>What a message box says and which buttons it offers.</summary>
public sealed record MessageBoxContent(
    string Title,
    string Message,
    MessageBoxSeverity Severity,
    IReadOnlyList<MessageBoxButtonEntry> Buttons,
    int DefaultButtonIndex);
