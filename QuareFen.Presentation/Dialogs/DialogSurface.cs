namespace QuareFen.Presentation.Dialogs;

/// <summary>A view and the view model it shows.</summary>
public sealed record DialogSurface(object View, object ViewModel);
