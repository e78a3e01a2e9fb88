namespace QuareFen.Presentation.Dialogs;

/// <summary>The buttons whose words every host knows.</summary>
public enum StandardLabel
{
    Ok,
    Cancel,
    Yes,
    No,
    Close,
}
