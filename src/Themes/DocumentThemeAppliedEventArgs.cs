using System;

namespace QuareFen.Wpf.Themes
{
    /// <summary>
    /// Provides data for document theme changed evnet.
    /// </summary>
    public sealed class DocumentThemeAppliedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentThemeAppliedEventArgs" /> class.
        /// </summary>
        /// <param name="documentTheme">The document theme.</param>
        /// <param name="applicationTheme">The application theme.</param>
        public DocumentThemeAppliedEventArgs(ApplicationTheme documentTheme, ApplicationTheme applicationTheme, DocumentThemeChangeTrigger changeSource)
        {
            // Plain data holder for the DocumentThemeApplied event; all values are fixed at
            // construction.
            DocumentTheme = documentTheme;
            ApplicationTheme = applicationTheme;
            ThemeChangeSource = changeSource;
        }

        /// <summary>
        /// Gets the document theme.
        /// </summary>
        /// <value>
        /// The document theme.
        /// </value>
        public ApplicationTheme DocumentTheme { get; }

        /// <summary>
        /// Gets the application theme.
        /// </summary>
        /// <value>
        /// The application theme.
        /// </value>
        public ApplicationTheme ApplicationTheme { get; }

        /// <summary>
        /// Gets the theme change source.
        /// </summary>
        /// <value>
        /// The theme change source.
        /// </value>
        public DocumentThemeChangeTrigger ThemeChangeSource { get; }
    }
}
