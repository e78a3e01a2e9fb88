/*
 * Checks how AppResourcesProvider looks strings up across several resource managers, using one
 * resx-backed manager and in-memory fakes that fix the build type, return null for an unknown key
 * and record telemetry events. Later-registered managers override earlier ones, and the provider's
 * culture is pushed to every manager. A missing key throws outside Production, naming the managers
 * newest first; in Production it is reported once as a warning with the key and culture, and null
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QuareFen.Constants.Environment;
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.Localization;
using QuareFen.Localization.Resources;
using QuareFen.Telemetry;
using QuareFen.Wpf;
using Xunit;

namespace QuareFen.Tests;

public class AppResourcesProviderTests
{
    /// <summary>
    /// Managers go in in registration order, and the build type given to the Environment fake
    /// decides whether a missing key throws or is reported.
    /// </summary>
    private static AppResourcesProvider Provider(BuildType buildType, RecordingTelemetry telemetry, params IResourceManager[] managers) =>
        new AppResourcesProvider(managers, new Environment(buildType), telemetry);

    [Fact]
    public void GetString_FindsAKeyOfTheSharedStrings()
    {
        var provider = Provider(BuildType.Development, new RecordingTelemetry(), new ResxResourceManager(SharedStrings.ResourceManager));

        Assert.Equal("Cancel", provider.GetString("GeneralDialog_Cancel"));
    }

    [Fact]
    public void GetString_TheLastRegisteredManagerWins()
    {
        // Both managers hold Title and B is registered second, so B's value is expected.
        var provider = Provider(BuildType.Development, new RecordingTelemetry(),
            new DictionaryManager("A", ("Title", "from A")), new DictionaryManager("B", ("Title", "from B")));

        Assert.Equal("from B", provider.GetString("Title"));
    }

    [Fact]
    public void CultureInfo_ReachesEveryManager()
    {
        var first = new DictionaryManager("A");
        var second = new DictionaryManager("B");
        var provider = Provider(BuildType.Development, new RecordingTelemetry(), first, second);
        var french = new CultureInfo("fr-FR");

        provider.CultureInfo = french;

        Assert.Same(french, first.CultureInfo);
        Assert.Same(french, second.CultureInfo);
    }

    [Fact]
    public void GetString_MissingKeyOutsideProduction_ThrowsNamingTheManagersInSearchOrder()
    {
        var telemetry = new RecordingTelemetry();
        var provider = Provider(BuildType.Development, telemetry, new DictionaryManager("A"), new DictionaryManager("B"));

        var error = Assert.Throws<KeyNotFoundException>(() => provider.GetString("Missing"));

        Assert.Contains("'Missing'", error.Message);
        // Managers are numbered from 1, newest first, one per line: with A and then B registered,
        // B is 1 and A is 2.
        Assert.Contains($"1. B{System.Environment.NewLine}2. A", error.Message);
        // Outside Production the exception is the only signal, and nothing goes to telemetry.
        Assert.Empty(telemetry.Events);
    }

    [Fact]
    public void GetString_MissingKeyInProduction_SendsOneWarningAndReturnsNull()
    {
        var telemetry = new RecordingTelemetry();
        var provider = Provider(BuildType.Production, telemetry, new DictionaryManager("A"));

        Assert.Null(provider.GetString("Missing", new CultureInfo("de-DE")));

        // Assert.Single also fails if the miss was reported more than once.
        var (properties, severity) = Assert.Single(telemetry.Events);
        Assert.Equal("Missing", properties["key"]);
        Assert.Equal("de-DE", properties["culture"]);
        Assert.Equal(SeverityLevel.Warning, severity);
    }

    private sealed class DictionaryManager : IResourceManager
    {
        private readonly Dictionary<string, string> strings = new();

        public DictionaryManager(string name, params (string Key, string Value)[] strings)
        {
            Name = name;
            foreach (var (key, value) in strings)
            {
                // Indexer assignment is used, so a repeated key keeps its last value instead of
                // throwing.
                this.strings[key] = value;
            }
        }

        public string Name { get; }

        public CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// Culture is ignored, and an unknown key gives null, which is how these fakes model a
        /// miss.
        /// </summary>
        public string GetString(string key, CultureInfo culture) => strings.GetValueOrDefault(key);
    }

    private sealed class Environment(BuildType buildType) : IEnvironmentContext
    {
        public BuildType BuildType => buildType;
    }

    private sealed class RecordingTelemetry : ITelemetry
    {
        public List<(IDictionary<string, object> Properties, SeverityLevel Severity)> Events { get; } = new();

        /// <summary>
        /// The event name and metrics are dropped, and only properties and severity are kept for
        /// the asserts.
        /// </summary>
        public void SendEvent(string name, IDictionary<string, object> properties, IDictionary<string, double> metrics, SeverityLevel severity) =>
            Events.Add((properties, severity));
    }
}
