namespace QuareFen.Wpf.Dialogs
{
    /// <summary>
    /// The image a message box shows; Done adds a finished task's image to the standard ones.
    /// </summary>
    public enum MessageBoxImage
    {
        None,
        Hand,
        Question,
        Exclamation,
        Asterisk,
        Done
    }
}
