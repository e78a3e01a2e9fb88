/*
 * Base for dialog windows that treats a fixed set of commands as dialog buttons: Close plus three
 * OK/Yes/No commands it creates. It listens on the window for those commands, even when something
 * else already handled them, and forces them executable. On a click it copies the clicked
 * element's attached result into Result, then calls the OnDialogButtonClicked hook for subclasses.
 * Result starts as Cancel, so closing without a button that carries a result reports Cancel. The
 * listeners are removed when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuareFen.Wpf.Windows;

namespace QuareFen.Wpf.Dialogs
{
    public abstract class OfficeSuiteDialogWindow : OfficeSuiteWindow
    {
        public static readonly DependencyProperty ButtonsTemplateProperty = DependencyProperty.Register(
            "ButtonsTemplate", typeof(DataTemplate), typeof(OfficeSuiteDialogWindow), new PropertyMetadata());

        public static readonly DependencyProperty ButtonsProperty =
            DependencyProperty.Register("Buttons", typeof(Object), typeof(OfficeSuiteDialogWindow),
                new PropertyMetadata());

        /// <summary>
        /// Shared by every dialog window; membership here decides which commands count as dialog
        /// buttons.
        /// </summary>
        private static HashSet<RoutedCommand> dialogButtonCommands;

        public static RoutedCommand DialogOkButtonClicked;
        public static RoutedCommand DialogYesButtonClicked;
        public static RoutedCommand DialogNoButtonClicked;
        
        private ExecutedRoutedEventHandler commandManagerExecuteEventHandler = null;
        private CanExecuteRoutedEventHandler commandManagerCanExecuteEventHandler = null;

        static OfficeSuiteDialogWindow()
        {
            dialogButtonCommands = new HashSet<RoutedCommand>
            {
                ApplicationCommands.Close,
                new RoutedCommand("DialogOkButtonClicked", typeof(OfficeSuiteDialogWindow)),
                new RoutedCommand("DialogYesButtonClicked", typeof(OfficeSuiteDialogWindow)),
                new RoutedCommand("DialogNoButtonClicked", typeof(OfficeSuiteDialogWindow)),
            };
            DialogOkButtonClicked = dialogButtonCommands.ElementAt(1);
            DialogYesButtonClicked = dialogButtonCommands.ElementAt(2);
            DialogNoButtonClicked = dialogButtonCommands.ElementAt(3);
        }

        public OfficeSuiteDialogWindow()
        {
            commandManagerExecuteEventHandler = new ExecutedRoutedEventHandler(OnCommandManagerExecuteEvent);
            commandManagerCanExecuteEventHandler = new CanExecuteRoutedEventHandler(OnCommandManagerCanExecuteEvent);
            // The true flag makes the handler run even for commands that a button or binding
            // already marked handled, so the dialog still sees every click.
            AddHandler(CommandManager.ExecutedEvent, commandManagerExecuteEventHandler, true);
            // Taken on the tunnelling preview, which reaches the window first. These commands
            // therefore report executable, and buttons bound to them stay enabled even with no
            // command binding of their own.
            AddHandler(CommandManager.PreviewCanExecuteEvent, commandManagerCanExecuteEventHandler, true);
            Closed += OfficeSuiteDialogWindow_Closed;
            Result = MessageBoxResult.Cancel;

            // StyleResourceKey is virtual and read here, before any derived constructor has run,
            // so overrides must not depend on instance state.
            if (StyleResourceKey != null)
            {
                SetResourceReference(StyleProperty, StyleResourceKey);
            }
        }

        /// <summary>
        /// Key of the resource that styles the window; null leaves the style alone.
        /// </summary>
        protected virtual string StyleResourceKey => null;

        private void OfficeSuiteDialogWindow_Closed(object sender, EventArgs e)
        {
            RemoveHandler(CommandManager.ExecutedEvent, commandManagerExecuteEventHandler);
            RemoveHandler(CommandManager.PreviewCanExecuteEvent, commandManagerCanExecuteEventHandler);
        }

        public DataTemplate ButtonsTemplate
        {
            get => (DataTemplate)GetValue(ButtonsTemplateProperty);
            set => SetValue(ButtonsTemplateProperty, value);
        }

        public object Buttons
        {
            get => GetValue(ButtonsProperty);
            set => SetValue(ButtonsProperty, value);
        }

        protected object Result { get; set; }

        private void OnDialogCommandExecuted(DependencyObject source)
        {
            // Only a non-null attached result replaces Result, so a button without one keeps the
            // earlier value, by default Cancel.
            if (DialogButtonBehavior.GetMessageBoxResult(source) != null)
            {
                Result = DialogButtonBehavior.GetMessageBoxResult(source);
            }

            OnDialogButtonClicked();
        }

        public virtual object GetResult() => Result;

        protected virtual void OnDialogButtonClicked() { }

        private void OnCommandManagerExecuteEvent(object sender, ExecutedRoutedEventArgs e)
        {
            // Matches only these same command instances, not other commands with the same name.
            if (dialogButtonCommands.Contains<ICommand>(e.Command))
            {
                OnDialogCommandExecuted((DependencyObject)e.OriginalSource);
            }
        }

        private void OnCommandManagerCanExecuteEvent(object sender, CanExecuteRoutedEventArgs e)
        {
            if (dialogButtonCommands.Contains<ICommand>(e.Command))
            {
                e.CanExecute = true;
            }

        }
    }
}
