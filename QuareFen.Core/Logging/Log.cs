using System.Diagnostics;

namespace QuareFen.Logging
{
    public static class Log
    {
        /// <summary>
        /// Writes a line to the trace listeners in every build.
        /// </summary>
        public static void WriteRelease(string tag, string message)
        {
            Trace.WriteLine($"[{tag}] {message}");
        }
    }
}
