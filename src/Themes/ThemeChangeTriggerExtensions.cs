using System;

namespace QuareFen.Wpf.Themes
{
    /// <summary>
    /// The source reported with DocumentThemeApplied.
    /// </summary>
    public enum DocumentThemeChangeTrigger
    {
        AtInitialze,
        FormApplicationThemeChange,
        FromUser,
        FromSettingsChange,
        WindowsColorMode,
    }

    internal static class ThemeChangeTriggerExtensions
    {
        /// <summary>
        /// Converts the source of an application theme to the corresponding source of a document theme.
        /// </summary>
        /// <param name="source">The source of the application theme.</param>
        /// <returns>The corresponding source of the document theme.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public static DocumentThemeChangeTrigger ToDocumentThemeChangeSource(this ThemeChangeTrigger source)
        {
            // A user change of the application theme is reported to document listeners as
            // FormApplicationThemeChange; any trigger not listed throws.
            return source switch
            {
                ThemeChangeTrigger.AtInitialze => DocumentThemeChangeTrigger.AtInitialze,
                ThemeChangeTrigger.FromUser => DocumentThemeChangeTrigger.FormApplicationThemeChange,
                ThemeChangeTrigger.FormSettingsChange => DocumentThemeChangeTrigger.FromSettingsChange,
                ThemeChangeTrigger.WindowsColorMode => DocumentThemeChangeTrigger.WindowsColorMode,
                _ => throw new ArgumentOutOfRangeException(nameof(source), source, $"Not supported theme change source {source}"),
            };
        }
    }
}
