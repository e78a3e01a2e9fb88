/*
 * Static helpers for the running app: version strings read through ApplicationVersion or the entry
 * assembly's file info, a cached design-mode check, and lookups of processes by id. Each process
 * check takes a fresh snapshot, either by scanning every running process or by querying one id,
 * and compares names against the current process or a fixed list. The only shared state is the
 * cached design-time flag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using QuareFen.Utils;

namespace QuareFen.Wpf.Utils;

public static class ApplicationUtils
{
    /// <summary>
    /// Holds the first result of IsDesignTime, including the fallback true after a failed check, so
    /// later calls return it without checking again.
    /// </summary>
    private static bool? _isDesignTime;

    public static string GetPropertyName(this MethodBase methodBase)
    {
        // Drops the first four characters, so an accessor name such as "get_Title" becomes
        // "Title"; a name shorter than four characters throws.
        return methodBase.Name.Substring(4);
    }

    public static string GetApplicationVersion()
    {
        Version ver = GetCurrentApplicationVersion();
        return ver.ToString();
    }

    public static string GetBuildNumber()
    {
        Version ver = GetCurrentApplicationVersion();
        return ver.Build.ToString();
    }

    public static Version GetCurrentApplicationVersion()
    {
        return ApplicationVersion.GetCurrentApplicationVersion();
    }

    public static string GetProductVersion()
    {
        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
        return versionInfo.ProductVersion;
    }

    public static bool IsDesignTime()
    {
        try
        {
            if (_isDesignTime.HasValue)
            {
                return _isDesignTime.Value;
            }

            // With no main window yet there is no element to ask, so the process command line is
            // searched for a fixed executable name instead.
            if (Application.Current.MainWindow == null)
            {
                if (Environment.CommandLine.Contains("XDesProc.exe"))
                {
                    _isDesignTime = true;
                }
                else
                {
                    _isDesignTime = false;
                }
            }
            else
            {
                _isDesignTime = DesignerProperties.GetIsInDesignMode(Application.Current.MainWindow);
            }
        }
        catch
        {
            // Any exception during the check, such as no current Application, counts as design
            // time, and that answer is cached.
            _isDesignTime = true;
        }

        return _isDesignTime.Value;
    }

    public static bool ProcessExists(int processId)
    {
        Process[] processes = Process.GetProcesses();
        Process proc = processes.FirstOrDefault(proc => proc.Id == processId);

        return proc != null;
    }

    public static bool IsCurrentAppProcess(int processId)
    {
        Process[] processes = Process.GetProcesses();
        Process proc = processes.FirstOrDefault(proc => proc.Id == processId);
        string currentProcessName = Process.GetCurrentProcess().ProcessName;

        if (proc != null && proc.ProcessName == currentProcessName)
        {
            return true;
        }

        return false;
    }

    public static bool FindProcessWithCurrentProcessName(int processId, out Process process)
    {
        process = null;

        try
        {
            // -1 means no id and skips the lookup; GetProcessById throws when no process has that
            // id, and the catch turns that into false.
            if (processId != -1)
            {
                process = Process.GetProcessById(processId);

                if (process != null && process.ProcessName == Process.GetCurrentProcess().ProcessName)
                {
                    return true;
                }
            }

            return false;
        }
        catch
        {
            return false;
        }
    }

    public static bool IsOfficeSuiteProcess(int processId)
    {
        Process[] processes = Process.GetProcesses();
        Process proc = processes.FirstOrDefault(proc => proc.Id == processId);

        if (proc != null)
        {
            if (proc.ProcessName == "MobiDocs" || proc.ProcessName == "MobiSheets" ||
                proc.ProcessName == "MobiSlides" || proc.ProcessName == "MobiMail" ||
                proc.ProcessName == "MobiPDFViewer")
            {
                return true;
            }
        }

        return false;
    }

    public static string GetExePath()
    {
        string exePath = Process.GetCurrentProcess().MainModule.FileName;

        return exePath;
    }
}
