namespace QuareFen.Telemetry
{
    public enum SeverityLevel
    {
        Information,
        Warning,
        Error
    }
}
