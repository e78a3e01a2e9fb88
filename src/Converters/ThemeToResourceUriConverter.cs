/*
 * Base for the theme converters that holds a light and a dark resource name and chooses between
 * them.
 */
using QuareFen.Wpf.Themes;

namespace QuareFen.Wpf.Converters
{
    public abstract class ThemeToResourceUriConverter : BaseValueConverter
    {
        public string ResourceNameLight { get; set; }

        public string ResourceNameDark { get; set; }

        protected string GetResourceToUse(ApplicationTheme theme)
        {
            switch (theme)
            {
                case ApplicationTheme.Dark:
                    return ResourceNameDark;

                // Any theme other than Dark, including undefined enum values, selects the light
                // resource.
                default:
                    return ResourceNameLight;
            }
        }
    }
}
