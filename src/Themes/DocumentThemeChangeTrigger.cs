namespace QuareFen.Wpf.Themes
{
    /// <summary>
    /// Indicates what is triggering a document theme change.
    /// </summary>
    public enum DocumentThemeChangeTrigger
    {
        /// <summary>
        /// The default. The event is caused by Document Theme Service initialization.
        /// </summary>
        Initialize = 0,

        /// <summary>
        /// The event is caused by an application theme event.
        /// </summary>
        ApplicationThemeChange = 1,

        /// <summary>
        /// The event is caused by a theme change in the document.
        /// </summary>
        DocumentThemeChange = 2,

        /// <summary>
        /// The event is caused by an application settings change.
        /// </summary>
        ApplicationSettings = 3,

        /// <summary>
        /// The event is caused by a Windows setting change.
        /// </summary>
        SystemSettings = 4
    }
}
