/*
 * Adapts a System.Resources ResourceManager to IResourceManager: Name is the manager's base name,
 * and GetString forwards the key and the given culture to it.
 */
using System.Globalization;
using System.Resources;
using QuareFen.Core.Contracts.Interfaces;

namespace QuareFen.Localization
{
    /// <summary>
    /// An <see cref="IResourceManager"/> over the strings of a compiled .resx file.
    /// </summary>
    public class ResxResourceManager : IResourceManager
    {
        private readonly ResourceManager resourceManager;

        public ResxResourceManager(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
            // Starts at the thread's current UI culture; callers may change it, while GetString
            // reads only its culture argument.
            CultureInfo = CultureInfo.CurrentUICulture;
        }

        public string Name => resourceManager.BaseName;

        public CultureInfo CultureInfo { get; set; }

        public string GetString(string key, CultureInfo culture) => resourceManager.GetString(key, culture);
    }
}
