using QuareFen.Localization.Resources;
using QuareFen.Presentation.Dialogs;

namespace QuareFen.Wpf.Dialogs;

/// <summary>Resolves the rendered text and the automation identifier of a
/// <see cref="MessageBoxLabel"/> on the WPF host. A label with its own text renders verbatim; a standard one
/// is translated when a string exists for it, falling back to the English word otherwise. A label with
/// neither text nor kind renders empty and has no automation identifier.</summary>
internal static class StandardLabels
{
    internal static string TextOf(MessageBoxLabel label)
    {
        // A label's own text wins even when empty; only null falls through to its kind.
        return label.Text ?? (label.Kind is StandardLabel kind ? Translated(kind) : string.Empty);
    }

    /// <summary>
    /// Goes by kind alone, so a label with its own text and a kind still gets that kind's id.
    /// </summary>
    internal static string? AutomationIdOf(MessageBoxLabel label) =>
        label.Kind switch
        {
            StandardLabel.Ok => "OkButton",
            StandardLabel.Cancel => "CancelButton",
            StandardLabel.Yes => "YesButton",
            StandardLabel.No => "NoButton",
            StandardLabel.Close => "CloseButton",
            _ => null,
        };

    private static string Translated(StandardLabel word)
    {
        // Close and any kind not listed share the Close string.
        string translated = word switch
        {
            StandardLabel.Ok => SharedStrings.GeneralDialog_OK,
            StandardLabel.Cancel => SharedStrings.GeneralDialog_Cancel,
            StandardLabel.Yes => SharedStrings.GeneralDialog_Yes,
            StandardLabel.No => SharedStrings.GeneralDialog_No,
            _ => SharedStrings.GeneralDialog_Close,
        };

        // A blank or whitespace translation falls back to the English word, so a button never
        // shows an empty standard label.
        return string.IsNullOrWhiteSpace(translated) ? Untranslated(word) : translated;
    }

    private static string Untranslated(StandardLabel word) =>
        word switch
        {
            StandardLabel.Ok => "OK",
            StandardLabel.Cancel => "Cancel",
            StandardLabel.Yes => "Yes",
            StandardLabel.No => "No",
            _ => "Close",
        };
}
