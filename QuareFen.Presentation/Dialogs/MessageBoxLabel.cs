namespace QuareFen.Presentation.Dialogs;

/// <summary>A button's words: its own <paramref name="Text"/>, or the standard <paramref name="Kind"/>.</summary>
public sealed record MessageBoxLabel(string? Text, StandardLabel? Kind);
