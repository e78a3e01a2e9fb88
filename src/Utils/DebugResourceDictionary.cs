/*
 * Calls Debugger.Launch on every resource lookup, before the normal retrieval, to break into each
 * read.
 */
using System.Diagnostics;
using System.Windows;

namespace QuareFen.Wpf.Utils;
public class DebugResourceDictionary : ResourceDictionary
{
    protected override void OnGettingValue(object key, ref object value, out bool canCache)
    {
        Debugger.Launch();
        base.OnGettingValue(key, ref value, out canCache);
    }
}
