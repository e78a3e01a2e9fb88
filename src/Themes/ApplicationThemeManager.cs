using QuareFen.Wpf.Utils;
using System;
using System.Windows;
using Windows.UI.ViewManagement;

namespace QuareFen.Wpf.Themes
{
    /// <summary>
    /// Application theme manager allows to change the application and document / window theme 
    /// of the Microsoft Office colorful applications. 
    /// </summary>
    public sealed class ApplicationThemeManager
    {
        #region Fields 

        /// <summary>
        /// The theme settings
        /// </summary>
        private static IThemesSettings themeSettings;

        private static IApplicationResources applicationResources;
        private static IWaitCursor waitCursor;
        private static bool isInitialized = false;

        /// <summary>
        /// The UI settings
        /// </summary>
        private static UISettings uiSettings;
        #endregion

        /// <summary>
        /// Gets / applies the application theme.
        /// </summary>
        /// <value>
        /// The application theme.
        public static ApplicationTheme ApplicationTheme { get; private set; }

        /// <summary>
        /// Gets / applies the document theme.
        /// </summary>
        /// <value>
        /// The document theme.
        public static ApplicationTheme DocumentTheme { get; private set; }

        #region Events

        /// <summary>
        /// Apllication theme applied event.
        /// </summary>
        public static event EventHandler<ApplicationThemeAppliedEventArgs> ApplicationThemeApplied;

        /// <summary>
        /// Occurs when document theme applied.
        /// </summary>
        public static event EventHandler<DocumentThemeAppliedEventArgs> DocumentThemeApplied;

        #endregion

        /// <summary>
        /// Initializes the application theme manager.
        /// </summary>
        /// <param name="settings">The theme settings.</param>
        /// <param name="appResources">The application resources.</param>
        /// <param name="isFirstAppLaunch">true if this is the first app launch</param>
        public static void Initialize(IThemesSettings settings, IApplicationResources appResources, bool isFirstAppLaunch, IWaitCursor waitCursor)
        {
            // A repeated call is ignored, including its new arguments.
            if (isInitialized)
            {
                return;
            }

            // The wait cursor is checked before isInitialized is set, so a null argument leaves
            // the manager uninitialized and the call can be retried.
            ApplicationThemeManager.waitCursor = waitCursor ?? throw new ArgumentNullException(nameof(waitCursor));

            isInitialized = true;
            themeSettings = settings;
            applicationResources = appResources;

            //when user changes theme settings 
            themeSettings.ApplicationThemeChanged += OnThemeSettingsChanged;
            themeSettings.DocumentThemeChanged += ThemeSettings_DocumentThemeChanged;

            // On first launch an OsDefault preference becomes LightTheme; on later launches it
            // becomes WindowColorMode.
            var applicationTheme = ComputeApplicationTheme(themeSettings.UserPreferenceTheme, isFirstAppLaunch);
            // When starting the app, compute the new document theme and force apply 
            var documentTheme = ComputeDocumentTheme(themeSettings.DocumentTheme, applicationTheme);

            // The application theme is applied first because the document theme was computed from
            // it.
            TryApplyApplicationTheme(applicationTheme, ThemeChangeTrigger.AtInitialze);
            TryApplyDocumentTheme(documentTheme, DocumentThemeChangeTrigger.AtInitialze);

            // This handler is subscribed only after the first themes are applied.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
        }

        /// <summary>
        /// Handles changes to the user preferences.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event data.</param>
        private static void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            VerifyInitialized();

            // Windows color-mode changes arrive as General preference changes and are followed
            // only when the user chose WindowColorMode.
            if (themeSettings.MultipleThemesSupportEnabled &&
                e.Category == Microsoft.Win32.UserPreferenceCategory.General &&
                themeSettings.UserPreferenceTheme == UserPreferenceThemeMode.WindowColorMode)
            {
                var theme = GetCurrentWindowsTheme();
                ApplyApplicationAndDocumentTheme(theme, ThemeChangeTrigger.WindowsColorMode);
            }
        }

        /// <summary>
        /// Computing the theme can also write UserPreferenceTheme back to the settings when the
        /// stored value is OsDefault.
        /// </summary>
        private static ApplicationTheme ComputeApplicationTheme(UserPreferenceThemeMode theme, bool isFirstStartUp = false)
        {
            // Without multiple-theme support the result is always LightTheme, whatever the
            // preference.
            if (!themeSettings.MultipleThemesSupportEnabled)
            {
                return ApplicationTheme.LightTheme;
            }

            if (theme == UserPreferenceThemeMode.OsDefault)
            {
                if (isFirstStartUp)
                {
                    themeSettings.UserPreferenceTheme = UserPreferenceThemeMode.LightTheme;
                    return ApplicationTheme.LightTheme;
                }

                themeSettings.UserPreferenceTheme = UserPreferenceThemeMode.WindowColorMode;
                return GetCurrentWindowsTheme();
            }
            else if (theme == UserPreferenceThemeMode.WindowColorMode)
            {
                return GetCurrentWindowsTheme();
            }
            else if (theme == UserPreferenceThemeMode.DarkTheme)
            {
                return ApplicationTheme.DarkTheme;
            }
            return ApplicationTheme.LightTheme;
        }

        private static UserPreferenceThemeMode ComputeUserPreferenceTheme(ApplicationTheme theme)
        {
            return theme == ApplicationTheme.DarkTheme
                ? UserPreferenceThemeMode.DarkTheme
                : UserPreferenceThemeMode.LightTheme;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="color" /> is light when compared to a threshold value.
        /// </summary>
        /// <param name="clr">Color to be compared.</param>
        /// <returns><c>true</c> if the <see cref="color" /> is light; otherwise, <c>false</c>.</returns>
        private static bool IsColorLight(global::Windows.UI.Color clr)
        {
            // Weighted brightness with weights 5:2:1 for green, red and blue, compared against 8 ×
            // 128. White gives 8 × 255 = 2040, light; black gives 0, dark.
            return (((5 * clr.G) + (2 * clr.R) + clr.B) > (8 * 128));
        }

        /// <summary>
        /// Gets the windows color set. Identifies the user selected windows theme.
        /// </summary>
        /// <value>
        /// The user selected windows theme.
        /// </value>
        private static UISettings UISettings
        {
            get
            {
                // Created on first use and reused after that.
                uiSettings = uiSettings ?? new UISettings();
                return uiSettings;
            }
        }

        /// <summary>
        /// Gets the current windows theme.
        /// </summary>
        /// <returns></returns>
        private static ApplicationTheme GetCurrentWindowsTheme()
        {
            var windowsTheme = IsColorLight(UISettings.GetColorValue(UIColorType.Background)) ? ApplicationTheme.LightTheme : ApplicationTheme.DarkTheme;
            return windowsTheme;
        }

        /// <summary>
        /// Computes the document theme.
        /// </summary>
        /// <param name="newDocumentTheme">The new document theme.</param>
        /// <param name="currentApplicationTheme">The current application theme.</param>
        /// <returns></returns>
        private static ApplicationTheme ComputeDocumentTheme(ApplicationTheme newDocumentTheme, ApplicationTheme currentApplicationTheme)
        {
            // None means the document follows the application theme.
            if (newDocumentTheme == ApplicationTheme.None) 
            {
                return currentApplicationTheme;
            }

            // A document theme other than light is kept only when the application theme is not
            // light and multiple themes are on.
            if (themeSettings.MultipleThemesSupportEnabled == false || 
                currentApplicationTheme == ApplicationTheme.LightTheme)
            {
                return ApplicationTheme.LightTheme;
            }

            return newDocumentTheme;
        }

        /// <summary>
        /// Changes the user preference theme.
        /// </summary>
        /// <param name="newTheme">The new theme.</param>
        public static void ChangeUserPreferenceThemeMode(UserPreferenceThemeMode newTheme)
        {
            ChangeUserPreferenceThemeModeCore(newTheme, ThemeChangeTrigger.FromUser);
        }

        private static void ChangeUserPreferenceThemeModeCore(UserPreferenceThemeMode newTheme, ThemeChangeTrigger themeChangeSource)
        {
            VerifyInitialized();

            themeSettings.UserPreferenceTheme = newTheme;

            var newAppTheme = ComputeApplicationTheme(newTheme);

            ApplyApplicationAndDocumentTheme(newAppTheme, themeChangeSource);
        }

        public static void ChangeApplicationTheme(ApplicationTheme newTheme)
        {
            VerifyInitialized();

            // Choosing the current theme changes no settings and raises no events.
            if (ApplicationTheme == newTheme)
            {
                return;
            }

            themeSettings.UserPreferenceTheme = ComputeUserPreferenceTheme(newTheme);
            ApplyApplicationAndDocumentTheme(newTheme, ThemeChangeTrigger.FromUser);
        }

        private static void ApplyApplicationAndDocumentTheme(ApplicationTheme newTheme, ThemeChangeTrigger themeChangeSource)
        {
            // The wait cursor stays up until both the application and document themes have been
            // applied.
            using var _ = waitCursor.Begin();

            bool ok = TryApplyApplicationTheme(newTheme, themeChangeSource);

            // When the theme changes, compute the new document theme and force apply
            TryApplyDocumentTheme(ComputeDocumentTheme(themeSettings.DocumentTheme, ApplicationTheme), themeChangeSource.ToDocumentThemeChangeSource());

            // ThemesManager is notified only when the application theme actually changed.
            if (ok)
            {
                ThemesManager.NotifyApplicationThemeChanged(ApplicationTheme);
            }
        }

        /// <summary>
        /// Returns false and does nothing when the theme is already applied, so resources reload
        /// only on a real change.
        /// </summary>
        private static bool TryApplyApplicationTheme(ApplicationTheme newTheme, ThemeChangeTrigger themeChangeSource)
        {
            if (ApplicationTheme != newTheme)
            {
                ApplicationTheme = newTheme;

                // Reload application theme
                applicationResources.ReloadThemeResources(ApplicationTheme);
                // The event fires after the resources are reloaded, so handlers can rely on the
                // new theme.
                OnAplicationThemeApplied(ApplicationTheme, themeSettings.UserPreferenceTheme, themeChangeSource);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes the document theme.
        /// </summary>
        /// <param name="newDocumentTheme">The new document theme.</param>
        public static void ChangeDocumentTheme(ApplicationTheme newDocumentTheme)
        {
            ChangeDocumentThemeCore(newDocumentTheme, DocumentThemeChangeTrigger.FromUser);
        }

        /// <summary>
        /// Changes the document theme.
        /// </summary>
        /// <param name="newDocumentTheme">The new document theme.</param>
        /// <param name="themeChangeSource">The theme change source.</param>
        public static void ChangeDocumentThemeCore(ApplicationTheme newDocumentTheme, DocumentThemeChangeTrigger themeChangeSource)
        {
            VerifyInitialized();

            using var _ = waitCursor.Begin();

            newDocumentTheme = ComputeDocumentTheme(newDocumentTheme, ApplicationTheme);

            TryApplyDocumentTheme(newDocumentTheme, themeChangeSource);
            // The computed theme is what gets saved, so a request for a dark document under a
            // light application is stored as light.
            themeSettings.DocumentTheme = DocumentTheme;
        }

        private static void TryApplyDocumentTheme(ApplicationTheme newDocumentTheme, DocumentThemeChangeTrigger changeSource)
        {
            // The resources reload and the event fires only when the document theme actually
            // changes.
            if (DocumentTheme != newDocumentTheme)
            {
                DocumentTheme = newDocumentTheme;

                // Reload document theme
                applicationResources.ReloadDocumentThemeResources(DocumentTheme);

                OnDocumentThemeApplied(DocumentTheme, ApplicationTheme, changeSource);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:DocumentThemeApplied" /> event.
        /// </summary>
        private static void OnDocumentThemeApplied(ApplicationTheme documentTheme, ApplicationTheme applicationTheme, DocumentThemeChangeTrigger changeSource)
        {
            var args = new DocumentThemeAppliedEventArgs(documentTheme, applicationTheme, changeSource);
            DocumentThemeApplied?.Invoke(null, args);
        }

        /// <summary>
        /// Raises the <see cref="E:ApplicationThemeApplied" /> event.
        /// </summary>
        private static void OnAplicationThemeApplied(ApplicationTheme theme, UserPreferenceThemeMode userPreferenceThemeMode, ThemeChangeTrigger changeSource)
        {
            var args = new ApplicationThemeAppliedEventArgs(theme, userPreferenceThemeMode, changeSource);
            ApplicationThemeApplied?.Invoke(null, args);
        }

        /// <summary>
        /// Loads a copy of the given window theme dictionary and attaches the copy to the merged resource dictionaries creating a scoped resource.
        /// The given window can override any theme resource provided in the application level 
        /// The given window originalDictionary will be updated by its copy when the theme is changed
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="themedResourceDictionarySources">The themed resource dictionary sources. The existing scoped resources are replaced.</param>
        public static void ReloadScopedThemeResources(FrameworkElement element, ThemedResourceDictionarySources themedResourceDictionarySources)
        {
            VerifyInitialized();

            applicationResources.ReloadScopedThemeResources(element, ApplicationTheme, themedResourceDictionarySources);
        }

        /// <summary>
        /// Gets a value indicating whether the hosting application supports multiple themes and <see cref="ApplicationTheme"/> can be changed.
        /// Available on the currently installed OS.
        public static bool SupportsMultipleThemes
        {
            get
            {
                VerifyInitialized();
                return themeSettings.MultipleThemesSupportEnabled;
            }
        }

        #region Private Members

        private static void OnThemeSettingsChanged(object sender, EventArgs e)
        {
            VerifyInitialized();

            // The theme is computed here only for the comparison; the Core call computes it again.
            var newTheme = ComputeApplicationTheme(themeSettings.UserPreferenceTheme);
            // Theme already set, no need for further processing 
            if (ApplicationTheme == newTheme)
            {
                return;
            }

            ChangeUserPreferenceThemeModeCore(themeSettings.UserPreferenceTheme, ThemeChangeTrigger.FormSettingsChange);
        }

        private static void ThemeSettings_DocumentThemeChanged(object sender, EventArgs e)
        {
            VerifyInitialized();

            // Theme already set, no need for further processing 
            if (DocumentTheme == themeSettings.DocumentTheme)
            {
                return;
            }

            ChangeDocumentThemeCore(themeSettings.DocumentTheme, DocumentThemeChangeTrigger.FromSettingsChange);
        }

        private static void VerifyInitialized()
        {
            if (!isInitialized)
            {
                throw new InvalidOperationException("ApplicationThemeManager must be initialized before use. Call Initialize() first.");
            }
        }

        #endregion
    }
}
