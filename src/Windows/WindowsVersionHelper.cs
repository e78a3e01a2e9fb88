/*
 * Static pass-throughs to WindowsVersion, evaluated on each call. IsWindows11 and
 * IsWindows11orHigher read separate members.
 */
using System;
using QuareFen.Windows;

namespace QuareFen.Wpf.Windows
{
	public class WindowsVersionHelper
	{
		public static bool IsWindows10OrHigher()
		{
			return WindowsVersion.IsWindows10OrHigher();
		}

		public static bool IsWindows11 => WindowsVersion.IsWindows11;

		public static bool IsWindows11orHigher()
		{
			return WindowsVersion.IsWindows11orHigher();
		}

		public static bool IsCurrentWindowsVersionSupported()
		{
			return WindowsVersion.IsCurrentWindowsVersionSupported();
		}

		public static Version Current => WindowsVersion.Current;
	}

}
