using System.Globalization;

namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// A named source of localized strings.
    /// </summary>
    public interface IResourceManager
    {
        string Name { get; }

        CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// The string for <paramref name="key"/> in <paramref name="culture"/>, or null when it has none.
        /// </summary>
        string GetString(string key, CultureInfo culture);
    }
}
