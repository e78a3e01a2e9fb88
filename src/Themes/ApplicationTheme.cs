namespace QuareFen.Wpf.Themes
{
    // Represent the application selected theme
    public enum ApplicationTheme
    {
        None,
        Light,
        Dark
    }

    // Represent the user choice for app theme
    public enum UserPreferenceThemeMode
    {
        None,
        Light,
        Dark,
        System
    }

    /// <summary>
    /// Values are explicit, so reordering members never changes stored or sent numbers.
    /// </summary>
    public enum ThemeChangeTrigger
    {
        Initialize = 0,
        ThemeChange = 1,
        ApplicationSettings = 2,
        SystemSettings = 3
    }

}
