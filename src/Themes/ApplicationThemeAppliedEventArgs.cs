using System;

namespace QuareFen.Wpf.Themes
{
    /// <summary>
    /// Provides data for theme changed evnet.
    /// </summary>
    public sealed class ApplicationThemeAppliedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationThemeAppliedEventArgs" /> class.
        /// </summary>
        /// <param name="theme">The theme.</param>
        /// <param name="userPreferenceThemeMode">The user preference theme mode</param>
        /// <param name="themeChangeSource">The theme change source.</param>
        public ApplicationThemeAppliedEventArgs(ApplicationTheme theme, UserPreferenceThemeMode userPreferenceThemeMode, ThemeChangeTrigger themeChangeSource)
        {
            // Plain data holder for the ApplicationThemeApplied event; all values are fixed at
            // construction.
            Theme = theme;
            UserPreferenceThemeMode = userPreferenceThemeMode;
            ThemeChangeSource = themeChangeSource;
        }

        /// <summary>
        /// Gets the theme.
        /// </summary>
        /// <value>
        /// The theme.
        /// </value>
        public ApplicationTheme Theme { get; }

        /// <summary>
        /// Gets the user preference theme mode.
        /// </summary>
        /// <value>
        /// The user preference theme mode.
        /// </value>
        public UserPreferenceThemeMode UserPreferenceThemeMode { get; }

        /// <summary>
        /// Gets the theme change source.
        /// </summary>
        /// <value>
        /// The theme change source.
        /// </value>
        public ThemeChangeTrigger ThemeChangeSource { get; }
    }
}
