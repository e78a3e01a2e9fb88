/*
 * Provides a custom window title bar whose look comes from a control template. It finds the window
 * buttons and an optional system-menu element by their part names. OnApplyTemplate must run first,
 * because it fills the button lookup that the visibility helpers rely on. Setting
 * HideInactiveButtons collapses or restores the minimize and maximize buttons, based on the styles
 * of the window given through the ParentWindow attached property. That work waits until the
 * control has loaded. Clicks on the system-menu element either close the window or show its system
 * menu.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuareFen.Wpf.Utils;
using QuareFen.Wpf.Windows;

using Action = System.Action;

namespace QuareFen.Wpf.Controls
{
    public class StandardTitleBar : ContentControl
    {
        public static readonly DependencyProperty IsFullScreenSupportedProperty =
            DependencyProperty.Register(nameof(IsFullScreenSupported), typeof(bool), typeof(StandardTitleBar), new PropertyMetadata(true));

        public static readonly DependencyProperty CloseButtonStyleProperty =
            DependencyProperty.Register(nameof(CloseButtonStyle), typeof(Style), typeof(StandardTitleBar));

        public static readonly DependencyProperty MinimizeButtonStyleProperty =
            DependencyProperty.Register(nameof(MinimizeButtonStyle), typeof(Style), typeof(StandardTitleBar));

        /// <summary>
        /// Attached rather than plain, so the owning window can be set from markup on any element.
        /// OnHideInactiveButtonsPropertyChanged reads it from the title bar itself.
        /// </summary>
        public static readonly DependencyProperty ParentWindowProperty =
            DependencyProperty.RegisterAttached("ParentWindow", typeof(ChromeWindow), typeof(StandardTitleBar));

        public static readonly DependencyProperty WindowButtonsContentProperty =
            DependencyProperty.Register(nameof(WindowButtonsContent), typeof(object), typeof(ContentControl));

        public static readonly DependencyProperty HideInactiveButtonsProperty =
            DependencyProperty.Register(nameof(HideInactiveButtons), typeof(bool), typeof(StandardTitleBar), new PropertyMetadata(false, OnHideInactiveButtonsPropertyChanged));

        /// <summary>
        /// Maps each button kind to the template part name looked up in OnApplyTemplate. A template
        /// may leave any of these parts out.
        /// </summary>
        private static Dictionary<ButtonType, string> buttonsParts = new Dictionary<ButtonType, string>()
        {
            { ButtonType.FullScreenButton,         "PART_FullScreenButton" },
            { ButtonType.ReverseFullScreenButton,  "PART_ReverseFullScreenButton" },
            { ButtonType.MinimizeButton,           "PART_MinimizeButton" },
            { ButtonType.MaximizeButton,           "PART_MaximizeButton" },
            { ButtonType.ReverseMaximizeButton,    "PART_ReverseMaximizeButton" },
            { ButtonType.CloseButton,              "PART_CloseButton" },
        };

        /// <summary>
        /// Holds only the template parts that were found and really are Buttons. It is rebuilt on
        /// every template application, so the visibility helpers act only on buttons that are
        /// present now.
        /// </summary>
        private Dictionary<ButtonType, Button> parts = new Dictionary<ButtonType, Button>();

        /// <summary>
        /// The optional "PART_SysMenu" element from the current template. It stays null when the
        /// template has no such element.
        /// </summary>
        private FrameworkElement sysMenuElement;

        /// <summary>
        /// Gets or sets a value indicating whether the buttons that are not relevant for current window should be hidden
        /// </summary>
        public bool HideInactiveButtons
        {
            get => (bool)GetValue(HideInactiveButtonsProperty);
            set => SetValue(HideInactiveButtonsProperty, value);
        }

        public bool IsFullScreenSupported
        {
            get => (bool)GetValue(IsFullScreenSupportedProperty);
            set => SetValue(IsFullScreenSupportedProperty, value);
        }

        /// <summary>
        /// Gets or sets the style of the close button.
        /// </summary>
        public Style CloseButtonStyle
        {
            get => (Style)GetValue(CloseButtonStyleProperty);
            set => SetValue(CloseButtonStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the style of the minimize button.
        /// </summary>
        public Style MinimizeButtonStyle
        {
            get => (Style)GetValue(MinimizeButtonStyleProperty);
            set => SetValue(MinimizeButtonStyleProperty, value);
        }

        [Bindable(true)]
        public object WindowButtonsContent
        {
            get => GetValue(WindowButtonsContentProperty);
            set => SetValue(WindowButtonsContentProperty, value);
        }

        public static void SetParentWindow(UIElement element, ChromeWindow value)
        {
            element.SetValue(ParentWindowProperty, value);
        }

        public static ChromeWindow GetParentWindow(UIElement element)
        {
            return (ChromeWindow)element.GetValue(ParentWindowProperty);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Clearing first drops buttons from a previous template. Otherwise the Add below would
            // throw on a duplicate key when the template is applied again.
            parts.Clear();
            foreach (var buttonPart in buttonsParts.Keys)
            {
                if (GetTemplateChild(buttonsParts[buttonPart]) is Button tempButton)
                {
                    parts.Add(buttonPart, tempButton);
                }
            }

            // Both the left and right mouse buttons go to one handler, which decides what to do
            // from the button state and the click count.
            sysMenuElement = GetTemplateChild("PART_SysMenu") as FrameworkElement;
            if (sysMenuElement != null)
            {
                sysMenuElement.MouseLeftButtonDown += SysMenuElement_MouseButtonDown;
                sysMenuElement.MouseRightButtonDown += SysMenuElement_MouseButtonDown;
            }
        }

        private static void OnHideInactiveButtonsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var titleBarControl = d as StandardTitleBar;

            // The work is deferred until Loaded, so the parent window and the template parts can
            // be read when it runs, not at the moment the property is set.
            titleBarControl.ExecuteIfLoadedOrDeferExecutionUntilLoaded(() =>
            {
                if (titleBarControl != null)
                {
                    if ((bool)e.NewValue)
                    {
                        // The buttons are collapsed only when the window's styles lack
                        // HasMinimizeButton. When the flag is set, turning the property on changes
                        // nothing. Maximize is hidden together with minimize.
                        if (!(GetParentWindow(titleBarControl) as OfficeSuiteWindow).ChromeWindowStyles.HasFlag(ChromeWindowStyles.HasMinimizeButton))
                        {
                            titleBarControl.SetVisibilityToCollapsed(ButtonType.MinimizeButton);
                            titleBarControl.SetVisibilityToCollapsed(ButtonType.MaximizeButton);
                        }
                    }
                    else
                    {
                        // Turning the property off clears the value set on both buttons, so their
                        // Visibility falls back to whatever the template or style gives.
                        titleBarControl.ResetVisibility(ButtonType.MinimizeButton);
                        titleBarControl.ResetVisibility(ButtonType.MaximizeButton);
                    }
                }
            });
        }

        private void SysMenuElement_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            if (parentWindow is not null)
            {
                // A left double-click closes the window, and a single left click shows the system
                // menu with no position. Any other press, such as a right click, passes the
                // pointer position relative to the window, so the menu opens where the user
                // clicked.
                if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
                {
                    SystemCommands.CloseWindow(parentWindow);
                }
                else if (e.LeftButton == MouseButtonState.Pressed)
                {
                    ChromeWindowCommands.ShowSystemMenu
                        .Execute(null, this);
                }
                else
                {
                    ChromeWindowCommands.ShowSystemMenu
                        .Execute(e.GetPosition(parentWindow), this);
                }
            }
        }
        /// <summary>
        /// Runs the action at once if the control is already loaded. Otherwise it runs the action
        /// on the first Loaded event only.
        /// </summary>
        private void ExecuteIfLoadedOrDeferExecutionUntilLoaded(Action action)
        {
            if (this.IsLoaded)
            {
                action.Invoke();
            }
            else
            {
                // Variable is captured and initialized inside the lambda expression.
                RoutedEventHandler eventHandler = null;
#pragma warning disable RCS1181 // Convert comment to documentation comment.
                // The handler is declared as null first so the lambda can refer to itself. It
                // unsubscribes before invoking, so a later Loaded, for example after the control
                // is re-parented, does not run the action again.
                eventHandler = (s, e) =>
                {
                    Loaded -= eventHandler;
                    action.Invoke();
                };
                Loaded += eventHandler;
#pragma warning restore RCS1181 // Convert comment to documentation comment.
            }
        }

        private void SetVisibilityToCollapsed(ButtonType buttonType)
        {
            if (parts.ContainsKey(buttonType))
            {
                // Buttons that are not in the current template are skipped silently.
                // SetCurrentValue changes the shown value without replacing a binding or style on
                // the button.
                parts[buttonType].SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
            }
        }

        private void ResetVisibility(ButtonType buttonType)
        {
            if (parts.ContainsKey(buttonType))
            {
                // ClearValue removes the value set on the button, so the button goes back to its
                // default or style-driven Visibility.
                parts[buttonType].ClearValue(VisibilityProperty);
            }
        }

        private enum ButtonType
        {
            FullScreenButton,
            ReverseFullScreenButton,
            MinimizeButton,
            MaximizeButton,
            ReverseMaximizeButton,
            CloseButton
        }
    }
}
