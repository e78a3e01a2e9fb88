using System;
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace QuareFen.Wpf.Utils;

/// <summary>
/// Event trigger that marks the <see cref="RoutedEventArgs"/> as handled after every event is handled.
/// Useful when we want to avoid handling the same event multiple times.
/// </summary>
/// <remarks>
/// Use with caution! Events should be marked as handled only when really necessary.
/// Marking as handled all events can lead to unintended behaviors.
/// </remarks>
public class HandlingEventTrigger : Microsoft.Xaml.Behaviors.EventTrigger
{
    protected override void OnEvent(EventArgs eventArgs)
    {
        if (eventArgs is RoutedEventArgs routedEventArgs)
        {
            // Marked handled before the actions run, so the actions and later handlers see Handled
            // as true; only handlers registered for handled events still receive it.
            routedEventArgs.Handled = true;
        }

        base.OnEvent(eventArgs);
    }
}
