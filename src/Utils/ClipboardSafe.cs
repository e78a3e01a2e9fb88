/*
 * Wraps each WPF Clipboard call in two layers: RunOnDispatcher moves the call onto the
 * application's UI thread, and inside that RunSafely catches and logs any exception. Because the
 * try/catch runs inside the marshalled delegate, a failure on the UI thread is logged there, and
 * the caller gets a fallback value instead of an exception from Invoke. Setters, Clear and Flush
 * just return on failure; queries fall back to false, null or an empty string. Run sends any other
 * clipboard operation through the same pipeline.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using QuareFen.Logging;

namespace QuareFen.Wpf.Utils;

/// <summary>
/// Safe wrapper around <see cref="Clipboard"/> that runs clipboard access on the UI thread
/// and logs failures instead of throwing. Use this instead of <see cref="Clipboard"/> directly
/// to avoid crashes such as 0x800401E3 (CLIPBRD_E_CANT_OPEN) when the clipboard is locked by another process.
/// </summary>
public static class ClipboardSafe
{
    /// <summary>
    /// Log tag shared by every failure message that RunSafely writes.
    /// </summary>
    private const string Tag = "Clipboard";

    #region Sync methods
    public static void Clear() => RunOnDispatcher(() => RunSafely(Clipboard.Clear, nameof(Clear)));

    public static void Flush() => RunOnDispatcher(() => RunSafely(Clipboard.Flush, nameof(Flush)));

    public static void SetData(string format, object data) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.SetData(format, data), nameof(SetData)));

    public static void SetDataObject(object data) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.SetDataObject(data), nameof(SetDataObject)));

    public static void SetDataObject(object data, bool copy) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.SetDataObject(data, copy), nameof(SetDataObject)));

    public static void SetImage(BitmapSource image) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.SetImage(image), nameof(SetImage)));

    public static void SetText(string text) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.SetText(text), nameof(SetText)));

    public static void SetText(string text, TextDataFormat format) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.SetText(text, format), nameof(SetText)));

    /// <summary>
    /// Each Contains query reports false on failure, so a clipboard that cannot be opened looks the
    /// same as one without that format.
    /// </summary>
    public static bool ContainsData(string format) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.ContainsData(format), nameof(ContainsData), false));

    public static bool ContainsFileDropList() =>
        RunOnDispatcher(() => RunSafely(Clipboard.ContainsFileDropList, nameof(ContainsFileDropList), false));

    public static bool ContainsImage() =>
        RunOnDispatcher(() => RunSafely(Clipboard.ContainsImage, nameof(ContainsImage), false));

    public static bool ContainsText() =>
        RunOnDispatcher(() => RunSafely(Clipboard.ContainsText, nameof(ContainsText), false));

    public static bool ContainsText(TextDataFormat format) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.ContainsText(format), nameof(ContainsText), false));

    /// <summary>
    /// Get queries return null on failure, except GetText, which returns an empty string; the casts
    /// fix the generic type so the default matches the declared return type.
    /// </summary>
    public static object GetData(string format) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.GetData(format), nameof(GetData), (object)null));

    public static IDataObject GetDataObject() =>
        RunOnDispatcher(() => RunSafely(Clipboard.GetDataObject, nameof(GetDataObject), (IDataObject)null));

    public static StringCollection GetFileDropList() =>
        RunOnDispatcher(() => RunSafely(Clipboard.GetFileDropList, nameof(GetFileDropList), (StringCollection)null));

    public static BitmapSource GetImage() =>
        RunOnDispatcher(() => RunSafely(Clipboard.GetImage, nameof(GetImage), (BitmapSource)null));

    public static string GetText() =>
        RunOnDispatcher(() => RunSafely(Clipboard.GetText, nameof(GetText), string.Empty));

    public static string GetText(TextDataFormat format) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.GetText(format), nameof(GetText), string.Empty));

    public static bool IsCurrent(IDataObject data) =>
        RunOnDispatcher(() => RunSafely(() => Clipboard.IsCurrent(data), nameof(IsCurrent), false));

    /// <summary>
    /// Executes an arbitrary clipboard operation safely on the UI thread.
    /// </summary>
    /// <typeparam name="T">Return type of the operation.</typeparam>
    /// <param name="operationName">Name written to the log when the operation fails (e.g. "GetDataObject").</param>
    /// <param name="work">Operation to execute.</param>
    /// <param name="defaultOnFailure">Default value returned if operation fails.</param>
    /// <returns>Result of <paramref name="work"/> or <paramref name="defaultOnFailure"/> on failure.</returns>
    public static T Run<T>(string operationName, Func<T> work, T defaultOnFailure)
    {
        // Same ordering as the fixed wrappers: the catch runs on the UI thread, so an exception
        // from work is logged and never reaches the caller.
        return RunOnDispatcher(() => RunSafely(work, operationName, defaultOnFailure));
    }

    #endregion

    #region Dispatcher helpers

    internal static T RunOnDispatcher<T>(Func<T> work)
    {
        // With no current Application, or when already on the UI thread, work runs inline on the
        // calling thread; otherwise Invoke blocks until the UI thread has run it.
        Dispatcher dispatcher = Application.Current?.Dispatcher;
        if (dispatcher == null || dispatcher.CheckAccess())
        {
            return work();
        }

        return dispatcher.Invoke(work);
    }

    /// <summary>
    /// Action overload that follows the same thread rule and is used by the void wrappers such as
    /// Clear and SetText.
    /// </summary>
    internal static void RunOnDispatcher(Action work)
    {
        Dispatcher dispatcher = Application.Current?.Dispatcher;
        if (dispatcher == null || dispatcher.CheckAccess())
        {
            work();
            return;
        }

        dispatcher.Invoke(work);
    }

    /// <summary>
    /// Catches every exception type, logs only its message with the wrapper's name, e.g.
    /// "ClipboardSafe.GetText failed: ...", and returns the supplied default.
    /// </summary>
    internal static T RunSafely<T>(Func<T> work, string methodName, T defaultOnFailure)
    {
        try
        {
            return work();
        }
        catch (Exception e)
        {
            Log.WriteRelease(Tag, $"ClipboardSafe.{methodName} failed: {e.Message}");
            return defaultOnFailure;
        }
    }

    /// <summary>
    /// Void counterpart of RunSafely: the failure is logged and swallowed, so callers cannot tell a
    /// failed set from a successful one.
    /// </summary>
    internal static void RunSafely(Action work, string methodName)
    {
        try
        {
            work();
        }
        catch (Exception e)
        {
            Log.WriteRelease(Tag, $"ClipboardSafe.{methodName} failed: {e.Message}");
        }
    }
    #endregion
}
