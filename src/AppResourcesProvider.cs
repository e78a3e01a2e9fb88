/*
 * Looks up localized strings across several resource managers, searched in reverse order of
 * registration so that the last one registered wins. Setting CultureInfo pushes the culture to
 * every manager. GetStringSafe returns null when no manager has the key. GetString reports a miss
 * as a telemetry warning and returns null in production builds, and throws in all other builds.
 */
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.Telemetry;
using QuareFen.Wpf;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QuareFen.Wpf
{
    public class AppResourcesProvider : IAppResourcesProvider
    {
        private readonly IReadOnlyList<IResourceManager> resourceManagers;
        private readonly string resxManagersString;
        private readonly IEnvironmentContext environmentContext;
        private readonly ITelemetry telemetry;
        private CultureInfo cultureInfo;

        public AppResourcesProvider(
            IReadOnlyList<IResourceManager> resourceManagers, 
            IEnvironmentContext environmentContext,
            ITelemetry telemetry)
        {
            // The order is reversed so the last manager passed in is searched first; with [Base,
            // Feature], a key defined in both resolves from Feature.
            this.resourceManagers = resourceManagers.Reverse().ToList();
            var resxManagers = this.resourceManagers.Select((x, i) => $"{i + 1}. {x.Name}");
            // Built once as a numbered list of names in search order, for use in the missing-key
            // exception message.
            resxManagersString = string.Join(Environment.NewLine, resxManagers);

            // Goes through the setter so each manager receives the current UI culture from
            // construction onward.
            CultureInfo = CultureInfo.CurrentUICulture;
            this.environmentContext = environmentContext;
            this.telemetry = telemetry;
        }

        public CultureInfo CultureInfo 
        { 
            get => cultureInfo;
            set 
            {
                // Assigning the same culture again skips pushing it to the managers.
                if (cultureInfo != value)
                {
                    cultureInfo = value;

                    foreach (var resourceManager in resourceManagers)
                    {
                        resourceManager.CultureInfo = cultureInfo;
                    }
                }
            }
        }

        public string GetString(string resourceKey, CultureInfo culture)
        {
            var localized = GetStringSafe(resourceKey, culture);
            if (localized == null)
            {
                var isProduction = environmentContext.BuildType == QuareFen.Constants.Environment.BuildType.Production;
                if (isProduction)
                {
                    var properties = new Dictionary<string, object>
                    {
                        { "key", resourceKey },
                        { "culture", culture.Name }
                    };
                    telemetry.SendEvent($"Missing Localized string {resourceKey}", properties, default, SeverityLevel.Warning);

                    // In production a missing key reaches the caller as null rather than as an
                    // exception.
                    return localized;
                }

                // Outside production a missing key fails loudly, listing the managers in search
                // order.
                throw new KeyNotFoundException($"Resource string with key '{resourceKey}' not found. Registered ResourceManager(s): \n{resxManagersString}\nEnsure the key exists in a registered .resx file and is correctly spelled.");
            }

            return localized;
        }

        public string GetString(string resourceKey)
        {
            return GetString(resourceKey, cultureInfo);
        }

        public string GetStringSafe(string resourceKey, CultureInfo culture)
        {
            string result = null;
            // Stops at the first non-null result, so an empty string counts as found.
            foreach (var resourceManager in resourceManagers)
            {
                result = resourceManager.GetString(resourceKey, culture);
                if (result != null)
                {
                    break;
                }
            }
            return result;
        }

        public string GetStringSafe(string resourceKey) => GetStringSafe(resourceKey, cultureInfo);
    }
}
