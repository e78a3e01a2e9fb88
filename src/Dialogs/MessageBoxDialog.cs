/*
 * A message box window that exposes its text, button set, icon and a content template as
 * dependency properties for its style and templates to bind, and closes itself whenever the base
 * window reports a dialog button command. Its default style is fetched once, by the class type,
 * from the application resources. The Enter key raises the Close command, which the base class
 * counts as a dialog button, so Enter closes the window with the result the base recorded.
 */
using System.Windows;
using System.Windows.Input;
using QuareFen.Wpf.Windows;

namespace QuareFen.Wpf.Dialogs;

public class MessageBoxDialog : OfficeSuiteDialogWindow, IMessageBoxDialog
{
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
        typeof(MessageBoxDialog), new PropertyMetadata());

    public static readonly DependencyProperty MessageBoxButtonProperty =
        DependencyProperty.Register("MessageBoxButton", typeof(MessageBoxButton),
            typeof(MessageBoxDialog), new PropertyMetadata());

    public static readonly DependencyProperty MessageBoxImageProperty =
        DependencyProperty.Register("MessageBoxImage", typeof(MessageBoxImage),
            typeof(MessageBoxDialog), new PropertyMetadata());

    public static readonly DependencyProperty DialogTemplateProperty = DependencyProperty.Register("DialogTemplate",
        typeof(DataTemplate), typeof(MessageBoxDialog), new PropertyMetadata());

    /// <summary>
    /// Runs once, on first use of the type, so Application.Current and its resources must exist by
    /// then, and later changes to that resource don't reach this default.
    /// </summary>
    static MessageBoxDialog()
    {
        StyleProperty.OverrideMetadata(typeof(MessageBoxDialog),
            new FrameworkPropertyMetadata(Application.Current.TryFindResource(typeof(MessageBoxDialog))));
    }

    public MessageBoxDialog()
    {
        WindowStartupLocation = WindowStartupLocation.CenterOwner;

        InputBindings.Add(new InputBinding(ApplicationCommands.Close, new KeyGesture(Key.Enter)));
    }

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

    private void OnCloseCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        Close();
    }
}
