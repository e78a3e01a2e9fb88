/*
 * Reads the running Windows version through OperatingSystem checks; Windows 11 is tested as
 * version 10.0 at build 22000 or later, and support means Windows 10 or higher.
 */
using System;

namespace QuareFen.Windows
{
    /// <summary>
    /// Checks of the running Windows version; Windows 11 is Windows 10's numbering from build 22000.
    /// </summary>
    public static class WindowsVersion
    {
        private const int Windows11Build = 22000;

        public static Version Current => Environment.OSVersion.Version;

        public static bool IsWindows11 => IsWindows11orHigher();

        public static bool IsWindows10OrHigher()
        {
            return OperatingSystem.IsWindowsVersionAtLeast(10);
        }

        public static bool IsWindows11orHigher()
        {
            // Needs major 10, minor 0 and build at least 22000: for example 10.0.22001 passes and
            // 10.0.21999 does not.
            return OperatingSystem.IsWindowsVersionAtLeast(10, 0, Windows11Build);
        }

        public static bool IsCurrentWindowsVersionSupported()
        {
            return IsWindows10OrHigher();
        }
    }
}
