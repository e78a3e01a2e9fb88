using System.Collections.Generic;

namespace QuareFen.Telemetry
{
    /// <summary>
    /// Receives the program's events; handed in by the program.
    /// </summary>
    public interface ITelemetry
    {
        void SendEvent(string name, IDictionary<string, object> properties, IDictionary<string, double> metrics, SeverityLevel severity);
    }
}
