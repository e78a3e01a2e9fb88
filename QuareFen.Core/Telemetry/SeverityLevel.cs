/*
 * The event severities ITelemetry.SendEvent takes; Warning is the only one.
 */
namespace QuareFen.Telemetry
{
    public enum SeverityLevel
    {
        Warning
    }
}
