/*
 * Base for message box windows built from markup. It carries the same text, button, icon and
 * template properties and the same closing behaviour as MessageBoxDialog. It picks its style by
 * resource key through the base window rather than by a type lookup. Enter raises the Close
 * command, which the base treats as a dialog button, and any dialog button closes the window.
 */
using System.Windows;
using System.Windows.Input;

namespace QuareFen.Wpf.Dialogs
{
    public abstract class MessageBoxDialog2Base : OfficeSuiteDialogWindow, IMessageBoxDialog
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
            typeof(MessageBoxDialog2Base), new PropertyMetadata());

        public static readonly DependencyProperty MessageBoxButtonProperty =
            DependencyProperty.Register("MessageBoxButton", typeof(MessageBoxButton),
                typeof(MessageBoxDialog2Base), new PropertyMetadata());

        public static readonly DependencyProperty MessageBoxImageProperty =
            DependencyProperty.Register("MessageBoxImage", typeof(MessageBoxImage),
                typeof(MessageBoxDialog2Base), new PropertyMetadata());

        public static readonly DependencyProperty DialogTemplateProperty = DependencyProperty.Register("DialogTemplate",
            typeof(DataTemplate), typeof(MessageBoxDialog2Base), new PropertyMetadata());

        public MessageBoxDialog2Base()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            InputBindings.Add(new InputBinding(ApplicationCommands.Close, new KeyGesture(Key.Enter)));
        }

        /// <summary>
        /// Read by the base constructor before this class's constructor runs, so it must stay a
        /// constant. The base applies it as a resource reference, so a later replacement of the
        /// style resource is picked up.
        /// </summary>
        protected override string StyleResourceKey => "MessageBoxDialog2Style";

        public MessageBoxButton MessageBoxButton
        {
            get => (MessageBoxButton)GetValue(MessageBoxButtonProperty);
            set => SetValue(MessageBoxButtonProperty, value);
        }

        public MessageBoxImage MessageBoxImage
        {
            get => (MessageBoxImage)GetValue(MessageBoxImageProperty);
            set => SetValue(MessageBoxImageProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public DataTemplate DialogTemplate
        {
            get => (DataTemplate)GetValue(DialogTemplateProperty);
            set => SetValue(DialogTemplateProperty, value);
        }

        protected override void OnDialogButtonClicked()
        {
            Close();
        }
    }
}
