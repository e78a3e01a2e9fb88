/*
 * Contract for culture-aware string lookup, with strict and null-returning variants and a settable
 * current culture.
 */
using System.Globalization;

namespace QuareFen.Wpf
{
    public interface IAppResourcesProvider
    {
        string GetString(string resourceKey);
        string GetStringSafe(string resourceKey);

        string GetString(string resourceKey, CultureInfo cultureInfo);
        string GetStringSafe(string resourceKey, CultureInfo cultureInfo);

        CultureInfo CultureInfo { get; set; }
    }
}
