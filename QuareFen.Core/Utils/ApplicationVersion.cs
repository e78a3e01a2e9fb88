using System;
using System.Reflection;

namespace QuareFen.Utils
{
    public static class ApplicationVersion
    {
        /// <summary>
        /// The version of the program's entry assembly.
        /// </summary>
        public static Version GetCurrentApplicationVersion()
        {
            return Assembly.GetEntryAssembly().GetName().Version;
        }
    }
}
