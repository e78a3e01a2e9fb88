/*
 * A lookless content control whose appearance comes from the theme style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuareFen.Wpf.Dialogs;

public class MessageBoxDialog2View : ContentControl
{
    static MessageBoxDialog2View()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(MessageBoxDialog2View), new FrameworkPropertyMetadata(typeof(MessageBoxDialog2View)));
    }
}
