using System.Windows;

namespace QuareFen.Wpf.Dialogs
{
    /// <summary>
    /// The result a dialog button gives its <see cref="OfficeSuiteDialogWindow"/> when it runs a dialog command.
    /// </summary>
    public static class DialogButtonBehavior
    {
        public static readonly DependencyProperty MessageBoxResultProperty =
            DependencyProperty.RegisterAttached("MessageBoxResult", typeof(MessageBoxResult?),
                typeof(DialogButtonBehavior), new PropertyMetadata(null));

        public static MessageBoxResult? GetMessageBoxResult(DependencyObject obj)
        {
            return (MessageBoxResult?)obj.GetValue(MessageBoxResultProperty);
        }

        public static void SetMessageBoxResult(DependencyObject obj, MessageBoxResult? value)
        {
            obj.SetValue(MessageBoxResultProperty, value);
        }
    }
}
