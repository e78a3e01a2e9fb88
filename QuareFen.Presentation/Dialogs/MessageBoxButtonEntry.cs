namespace QuareFen.Presentation.Dialogs;

/// <summary>One button of a message box.</summary>
public sealed record MessageBoxButtonEntry(MessageBoxLabel Label);
