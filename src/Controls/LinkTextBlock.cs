/*
 * Renders a line of text with one clickable link inside it. Format supplies the text around the
 * link, and "{0}" marks where the link goes. LinkText supplies the link's label and LinkCommand
 * its command. A change to any of these three properties rebuilds all the inlines from scratch.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace QuareFen.Wpf.Controls;

public class LinkTextBlock : System.Windows.Controls.TextBlock
{
    public static readonly DependencyProperty FormatProperty =
        DependencyProperty.Register(nameof(Format), typeof(string), typeof(LinkTextBlock),
            new PropertyMetadata(null, OnTextChanged));

    public static readonly DependencyProperty LinkTextProperty =
        DependencyProperty.Register(nameof(LinkText), typeof(string), typeof(LinkTextBlock),
            new PropertyMetadata(null, OnTextChanged));

    public static readonly DependencyProperty LinkCommandProperty =
        DependencyProperty.Register(nameof(LinkCommand), typeof(ICommand), typeof(LinkTextBlock),
            new PropertyMetadata(null, OnTextChanged));

    private const string LinkPlaceholder = "{0}";

    public string Format
    {
        get => (string)GetValue(FormatProperty);
        set => SetValue(FormatProperty, value);
    }

    public string LinkText
    {
        get => (string)GetValue(LinkTextProperty);
        set => SetValue(LinkTextProperty, value);
    }

    public ICommand LinkCommand
    {
        get => (ICommand)GetValue(LinkCommandProperty);
        set => SetValue(LinkCommandProperty, value);
    }

    private static void OnTextChanged(DependencyObject target, DependencyPropertyChangedEventArgs args)
    {
        ((LinkTextBlock)target).BuildInlines();
    }

    private void BuildInlines()
    {
        // Old inlines are always cleared first, so a null or empty Format leaves the block blank
        // rather than showing stale text.
        Inlines.Clear();

        if (string.IsNullOrEmpty(Format))
            return;

        // Splitting at most into two pieces uses only the first "{0}". For example, "Read {0} now"
        // gives "Read " and " now", so the output is Run, Hyperlink, Run. A later "{0}" would stay
        // in the second piece as literal text.
        string[] segments = Format.Split(new[] { LinkPlaceholder }, 2, StringSplitOptions.None);

        if (segments[0].Length > 0)
            Inlines.Add(new Run(segments[0]));

        var hyperlink = new Hyperlink(new Run(LinkText ?? string.Empty))
        {
            Command = LinkCommand
        };
        Inlines.Add(hyperlink);

        // With no placeholder in Format there is only one segment, so the whole Format text comes
        // first and the link is placed at the end.
        if (segments.Length > 1 && segments[1].Length > 0)
            Inlines.Add(new Run(segments[1]));
    }
}
