using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using QuareFen.Wpf.Enums;
using QuareFen.Wpf.UIAutomation;

namespace QuareFen.Wpf.Controls
{
    /// <summary>
    /// Button whose click toggles IsOpen. The drop-down is shown through its ContextMenu, which is
    /// either supplied directly or built from DropDownContent or DeferredContent.
    /// </summary>
    public class DropDownButton : Button, ILazyLoadableControl
    {
        /// <summary>
        ///     DependencyProperty that identifies the DropDownIndicatorVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownIndicatorVisibilityProperty = DependencyProperty.Register(
            "DropDownIndicatorVisibility",
            typeof(Visibility),
            typeof(DropDownButton),
            new PropertyMetadata(Visibility.Visible)
        );

        /// <summary>
        ///     DependencyProperty that identifies the IsOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(DropDownButton),
                new PropertyMetadata(false, OnIsOpenPropertyChanged));

        /// <summary>
        ///     DependencyProperty that identifies the DropDownButtonPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonPositionProperty =
            DependencyProperty.Register("DropDownButtonPosition", typeof(DropDownButtonPosition),
                typeof(DropDownButton), new PropertyMetadata(DropDownButtonPosition.Right,
                    OnDropDownButtonPositionPropertyChanged));

        /// <summary>
        ///     DependencyProperty that identifies the DropDownPlacement dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownPlacementProperty =
            DependencyProperty.Register("DropDownPlacement", typeof(PlacementMode), typeof(DropDownButton),
                new PropertyMetadata(PlacementMode.Bottom, OnDropDownPlacementChanged));

        /// <summary>
        ///     DependencyProperty that identifies the DropDownContent dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownContentProperty = DependencyProperty.Register(
            "DropDownContent", typeof(FrameworkElement), typeof(DropDownButton),
            new PropertyMetadata(null, OnDropDownContentChanged));

        /// <summary>
        ///     DependencyProperty that identifies the DropDownIndicatorImageMoniker Image dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownIndicatorImageMonikerProperty =
            DependencyProperty.Register("DropDownIndicatorImageMoniker", typeof(string), typeof(DropDownButton));


        /// <summary>
        ///     DependencyProperty that identifies the CustomPopupPlacementCallbackProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomPopupPlacementCallbackProperty =
            DependencyProperty.Register("CustomPopupPlacementCallback", typeof(CustomPopupPlacementCallback),
                typeof(DropDownButton), new PropertyMetadata(null));

        /// <summary>
        /// The default is read from the application resources once, when the type's static fields
        /// are initialized. Later changes to that resource do not change the default.
        /// </summary>
        public static readonly DependencyProperty DropDownContextMenuStyleProperty =
            DependencyProperty.Register(
                nameof(DropDownContextMenuStyle),
                typeof(Style),
                typeof(DropDownButton),
                new PropertyMetadata(
                    Application.Current.Resources["DropDownButtonSingleElementContextMenuStyle"]));

        /// <summary>
        ///     The <see cref="E:DropDownOpened" /> that register the DropDownOpened event.
        /// </summary>
        public static readonly RoutedEvent DropDownOpenedEvent = EventManager.RegisterRoutedEvent("DropDownOpened",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DropDownButton));

        /// <summary>
        ///     The <see cref="E:DropDownClosed" /> that register the DropDownClosed event.
        /// </summary>
        public static readonly RoutedEvent DropDownClosedEvent = EventManager.RegisterRoutedEvent("DropDownClosed",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DropDownButton));
        /// <summary>
        /// Remembers the automation id this control last generated for each menu, so a generated id
        /// can be told apart from one set elsewhere. The weak table does not keep the menus alive.
        /// </summary>
        private static readonly ConditionalWeakTable<ContextMenu, string> ComposedMenuIds = new ConditionalWeakTable<ContextMenu, string>();

        /// <summary>
        /// Gets or sets the callback that is straight forwarded to the Placement property.
        /// </summary>
        public CustomPopupPlacementCallback CustomPopupPlacementCallback
        {
            get { return (CustomPopupPlacementCallback) GetValue(CustomPopupPlacementCallbackProperty); }
            set { SetValue(CustomPopupPlacementCallbackProperty, value); }
        }

        static DropDownButton()
        {
            // Hooks ContextMenu changes so that any assigned menu gets its Opened and Closed
            // handlers and the current placement.
            ContextMenuProperty.OverrideMetadata(typeof(DropDownButton),
                new FrameworkPropertyMetadata(null, OnContextMenuChanged));
        }

        public DropDownButton()
        {
            // Opened and Closed handlers are detached on unload and reattached on load.
            Unloaded += OnUnloaded;
            Loaded += OnLoaded;
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        ///     Occurs when the drop down menu is opened.
        /// </summary>
        public event RoutedEventHandler DropDownOpened
        {
            add { AddHandler(DropDownOpenedEvent, value); }
            remove { RemoveHandler(DropDownOpenedEvent, value); }
        }

        /// <summary>
        ///     Occurs when the drop down menu is closed.
        /// </summary>
        public event RoutedEventHandler DropDownClosed
        {
            add { AddHandler(DropDownClosedEvent, value); }
            remove { RemoveHandler(DropDownClosedEvent, value); }
        }

        #region IsOpen
        /// <summary>
        ///     Gets or sets a value indicating whether the DropDownButton is expanded and showing the DropDownContent.
        /// </summary>
        public bool IsOpen
        {
            get { return (bool) GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
        #endregion
        #region DropDownIndicatorVisibility

        public Visibility DropDownIndicatorVisibility
        {
            get { return (Visibility) GetValue(DropDownIndicatorVisibilityProperty); }
            set { SetValue(DropDownIndicatorVisibilityProperty, value); }
        }

        #endregion

        #region DropDownButtonPosition
        /// <summary>
        ///     Gets the position of the drop down button.
        /// </summary>
        public DropDownButtonPosition DropDownButtonPosition
        {
            get { return (DropDownButtonPosition) GetValue(DropDownButtonPositionProperty); }
            set { SetValue(DropDownButtonPositionProperty, value); }
        }
        #endregion
        #region DropDownPlacement
        /// <summary>
        ///     Gets a value indicating how the DropDownContentPopup is placed on the screen.
        /// </summary>
        public PlacementMode DropDownPlacement
        {
            get { return (PlacementMode) GetValue(DropDownPlacementProperty); }
            set { SetValue(DropDownPlacementProperty, value); }
        }
        #endregion
        #region DropDownContent
        /// <summary>
        ///     Gets or sets the DropDownContent of a DropDownButton.
        /// </summary>

        public FrameworkElement DropDownContent
        {
            get { return (FrameworkElement)GetValue(DropDownContentProperty); }
            set { SetValue(DropDownContentProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the content for DropDownContent.
        /// </summary>
        public DataTemplate DeferredContent { get; set; }
        #endregion
        #region DropDownIndicatorImageMoniker
        public string DropDownIndicatorImageMoniker
        {
            get
            {
                return (string) GetValue(DropDownIndicatorImageMonikerProperty);
            }
            set
            {
                SetValue(DropDownIndicatorImageMonikerProperty, value);
            }
        }
        #endregion

        public Style DropDownContextMenuStyle
        {
            get => (Style)GetValue(DropDownContextMenuStyleProperty);
            set => SetValue(DropDownContextMenuStyleProperty, value);
        }

        /// <summary>
        ///     Called when the template's tree has been generated.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateVisualStates(false);
            // A ContextMenu set before the template was applied gets its placement here.
            SetContextMenuPlacement(this.DropDownPlacement);
        }

        internal void SetContextMenuPlacement(PlacementMode placement)
        {
            if (this.ContextMenu != null)
            {
                this.ContextMenu.Placement = placement;
                // The menu is positioned relative to this button rather than the mouse pointer.
                this.ContextMenu.PlacementTarget = this;
                this.ContextMenu.HasDropShadow = false;
                this.SetCustomPopupPlacementIfNeeded();
            }
        }

        /// <summary>
        /// Sets the custom popup placement if used.
        /// </summary>
        private void SetCustomPopupPlacementIfNeeded()
        {
            if (this.CustomPopupPlacementCallback != null)
            {
                // A custom callback takes precedence over DropDownPlacement, because the popup
                // only consults the callback when Placement is Custom.
                this.ContextMenu.Placement = PlacementMode.Custom;
                this.ContextMenu.CustomPopupPlacementCallback = this.CustomPopupPlacementCallback;
            }
        }

        /// <summary>
        ///     Updates the visual state of the control.
        /// </summary>
        /// <param name="useTransitions">
        ///     A value indicating whether or not to use transitions when updating the visual state.
        /// </param>
        internal virtual void UpdateVisualStates(bool useTransitions)
        {
            // Normal States
            if (!IsEnabled)
            {
                GoToState("Disabled", useTransitions);
            }
            else if (IsPressed)
            {
                GoToState("Pressed", useTransitions);
            }
            else if (IsMouseOver)
            {
                GoToState("MouseOver", useTransitions);
            }
            else
            {
                GoToState("Normal", useTransitions);
            }

            // Focused States
            if (IsKeyboardFocused && IsEnabled)
            {
                GoToState("Focused", useTransitions);
            }
            else
            {
                GoToState("Unfocused", useTransitions);
            }

            // DropDownStates
            if (this.IsOpen)
            {
                this.GoToState("Opened", useTransitions);
            }
            else
            {
                this.GoToState("Closed", useTransitions);
            }

            // State names are composed from the enum names, e.g. "DropDownButtonAtRight" or
            // "PlacementBottom". The template must define them. These states are always set
            // without transitions.
            GoToState("DropDownButtonAt" + DropDownButtonPosition, false);
            GoToState("Placement" + DropDownPlacement, false);
        }

        internal bool GoToState(string stateName, bool useTransitions)
        {
            return VisualStateManager.GoToState(this, stateName, useTransitions);
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // Right-button input is swallowed here and on release, so only a click toggles the
            // drop-down held in ContextMenu.
            e.Handled = true;
        }

        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }


        /// <summary>
        ///     Called when the button is clicked.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            // The IsOpen change callback builds, opens or closes the menu.
            this.IsOpen = !this.IsOpen;
        }

        /// <summary>
        /// Creates the automation peer for the control
        /// </summary>
        /// <returns>Instance of the automation peer</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new DropDownAutomationPeer(this);
        }

        /// <summary>Called whenever the IsKeyboardFocused property changes.</summary>
        /// <param name="e">
        ///     Information about the property change.
        /// </param>
        protected override void OnIsKeyboardFocusedChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusedChanged(e);
            this.UpdateVisualStates(true);
        }

        protected virtual void ApplyDropDownButtonPosition()
        {
            this.UpdateVisualStates(false);
        }

        protected virtual void ApplyContextMenuPlacement()
        {
            this.UpdateVisualStates(false);
            this.SetContextMenuPlacement(this.DropDownPlacement);
        }


        protected virtual void OnDropDownPlacementChanged()
        {
            this.ApplyContextMenuPlacement();
        }

        protected virtual void OnDropDownContentChanged(object oldValue, object newValue)
        {
            this.UpdateVisualStates(true);
        }

        protected virtual void OnIsOpenChanged(bool newValue, bool oldValue)
        {
            // The menu is built lazily on the first toggle. Once ContextMenu is set, it is reused.
            InitializeContextMenu();

            if (newValue)
            {
                // The id is refreshed on every open because the owner's AutomationId may have
                // changed since the menu was built.
                this.SetGeneratedContextMenuAutomationId();

                // Since the user can open the dropdown either by clicking or by pressing a keyboard key
                // we need to capture the mouse when it's open in case the user opens it with the keyboard
                // and then moves the mouse. Only then the mouse will be captured too.
                Mouse.Capture(this, CaptureMode.SubTree);

                // Focus moves to the menu so it can be navigated by keyboard when opened with a
                // key.
                this.ContextMenu?.Focus();
            }
            else
            {
                // Capture is released only when this button holds it, so capture owned by another
                // element is not taken away.
                if (Mouse.Captured == this)
                {
                    Mouse.Capture(null);
                }
            }

            if (this.ContextMenu != null)
            {
                // Capture is taken before the menu opens. A null ContextMenu (no content at all)
                // leaves only the visual state changing.
                this.ContextMenu.IsOpen = newValue;
            }

            this.UpdateVisualStates(true);
        }

        protected virtual void OnContextMenuChanged(object oldValue, object newValue)
        {
            if (oldValue is ContextMenu oldMenu)
            {
                oldMenu.Closed -= this.ContextMenuClosed;
                oldMenu.Opened -= this.ContextMenu_Opened;
            }

            if (this.ContextMenu != null)
            {
                // Removing before adding keeps repeated calls from attaching the same handler
                // twice.
                this.ContextMenu.Closed -= this.ContextMenuClosed;
                this.ContextMenu.Closed += this.ContextMenuClosed;

                this.ContextMenu.Opened -= this.ContextMenu_Opened;
                this.ContextMenu.Opened += this.ContextMenu_Opened;

                this.ApplyContextMenuPlacement();
            }
        }

        private static void OnIsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DropDownButton)?.OnIsOpenChanged((bool) e.NewValue, (bool) e.OldValue);
        }

        private static void OnDropDownPlacementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DropDownButton)?.OnDropDownPlacementChanged();
        }

        private static void OnDropDownButtonPositionPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            (d as DropDownButton)?.ApplyDropDownButtonPosition();
        }

        private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DropDownButton)?.OnContextMenuChanged(e.OldValue, e.NewValue);
        }

        private static void OnDropDownContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dropDown = d as DropDownButton;
            if (dropDown != null)
            {
                dropDown.UpdateVisualStates(true);
                // The virtual hook runs after the visual states are updated.
                dropDown.OnDropDownContentChanged(e.OldValue, e.NewValue);
            }
        }

        /// <summary>
        /// The menu lives in a popup outside this button's visual tree, so fonts are copied rather
        /// than inherited. This is a snapshot taken when the menu is built.
        /// </summary>
        private static void CopyFontProperties(Control source, Control destination)
        {
            destination.FontFamily = source.FontFamily;
            destination.FontSize = source.FontSize;
            destination.FontStretch = source.FontStretch;
            destination.FontStyle = source.FontStyle;
            destination.FontWeight = source.FontWeight;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.ContextMenu != null)
            {
                // Handlers are detached before closing, so closing on unload raises no
                // DropDownClosed. StaysOpen is cleared before IsOpen is set to false, and the
                // button's IsOpen follows the closed menu.
                this.ContextMenu.Closed -= this.ContextMenuClosed;
                this.ContextMenu.Opened -= this.ContextMenu_Opened;
                this.ContextMenu.StaysOpen = false;
                this.ContextMenu.IsOpen = false;
                this.IsOpen = false;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.ContextMenu != null)
            {
                // Mirrors OnUnloaded. Remove-then-add avoids a double subscription when the
                // control is loaded again.
                this.ContextMenu.Closed -= this.ContextMenuClosed;
                this.ContextMenu.Closed += this.ContextMenuClosed;
                this.ContextMenu.Opened -= this.ContextMenu_Opened;
                this.ContextMenu.Opened += this.ContextMenu_Opened;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Rebuilds so a generated wrapper menu picks up the new DataContext. This does nothing
            // while DropDownContent is null.
            this.ReInitializeContextMenu();
        }

        private void InitializeContextMenu()
        {
            if (this.ContextMenu == null && this.DropDownContent == null && this.DeferredContent != null)
            {
                // probably the deferred content has not yet been initialized (we should do this only if the dropdown has never been opened) 
                this.DropDownContent = (FrameworkElement) this.DeferredContent.LoadContent();
            }

            if (this.ContextMenu == null)
            {
                this.EnsureDropDownContentLoaded();
                this.ReInitializeContextMenu();
            }
        }

        /// <summary>
        /// DeferredContent is loaded at most once, because afterwards DropDownContent is non-null.
        /// The template root is cast to FrameworkElement, so any other root type throws.
        /// </summary>
        internal FrameworkElement EnsureDropDownContentLoaded()
        {
            // probably the deferred content has not yet been initialized (we should do this only if the dropdown has never been opened) 
            if (this.DropDownContent == null && this.DeferredContent != null)
            {
                this.DropDownContent = (FrameworkElement) this.DeferredContent.LoadContent();
            }

            return this.DropDownContent;
        }

        private void ReInitializeContextMenu()
        {
            if (DropDownContent == null)
                return;

            // Content that is itself a ContextMenu is used as the menu. Any other element becomes
            // the single item of a generated DropDownButtonMenu.
            if (DropDownContent is ContextMenu menu)
            {
                // Assigning ContextMenu runs OnContextMenuChanged, which wires the events and
                // applies placement.
                ContextMenu = menu;
            }
            else
            {
                ContextMenu = new DropDownButtonMenu();
                // The popup is outside this tree, so the DataContext is copied explicitly. A later
                // change reaches it through OnDataContextChanged.
                DropDownContent.DataContext = DataContext;
                ContextMenu.ItemsSource = new List<FrameworkElement> { DropDownContent };

                // The style is applied only to generated menus. A supplied ContextMenu keeps its
                // own style.
                ContextMenu.Style = DropDownContextMenuStyle;
            }

            SetGeneratedContextMenuAutomationId();
            CopyFontProperties(this, ContextMenu);
        }

        /// <summary>
        /// Rules: a bound id is never touched, and an id set elsewhere is kept. Otherwise the menu
        /// gets the owner's id plus "Menu", e.g. "SaveButton" gives "SaveButtonMenu". If the owner
        /// has no id, a previously generated id is cleared.
        /// </summary>
        private void SetGeneratedContextMenuAutomationId()
        {
            if (ContextMenu == null ||
                System.Windows.Data.BindingOperations.IsDataBound(ContextMenu, AutomationProperties.AutomationIdProperty))
            {
                return;
            }

            string contextMenuAutomationId = AutomationProperties.GetAutomationId(ContextMenu);
            // An id counts as generated here only while it still equals the stored value. Once it
            // is overwritten, it belongs to whoever set it.
            bool contextMenuIdWasComposedByUs = ComposedMenuIds.TryGetValue(ContextMenu, out string lastComposedId) &&
                contextMenuAutomationId == lastComposedId;

            if (!string.IsNullOrWhiteSpace(contextMenuAutomationId) && !contextMenuIdWasComposedByUs)
            {
                return;
            }

            string ownerAutomationId = AutomationProperties.GetAutomationId(this);
            if (string.IsNullOrWhiteSpace(ownerAutomationId))
            {
                if (contextMenuIdWasComposedByUs)
                {
                    ContextMenu.ClearValue(AutomationProperties.AutomationIdProperty);
                    ComposedMenuIds.Remove(ContextMenu);
                }

                return;
            }

            string generatedMenuAutomationId = ownerAutomationId + "Menu";
            AutomationProperties.SetAutomationId(ContextMenu, generatedMenuAutomationId);
            ComposedMenuIds.AddOrUpdate(ContextMenu, generatedMenuAutomationId);
        }

        private void ContextMenuClosed(object sender, EventArgs e)
        {
            // Keeps IsOpen in sync when the menu closes by itself. Setting it to false runs
            // OnIsOpenChanged, which releases the mouse capture.
            IsOpen = false;
            RaiseEvent(new RoutedEventArgs(DropDownClosedEvent, this));
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(DropDownOpenedEvent, this));
        }
    }
}
