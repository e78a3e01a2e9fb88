using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuareFen.Wpf.Controls
{
    /// <summary>
    /// Provides a static configuration class to enable automation support for standard WPF container controls used in XAML markup. 
    /// Use this class to redirect automation tree access from standard containers by setting the Enabled property.
    /// </summary>
    public static class AutomatableContainers
    {
        /// <summary>
        /// Gets or sets a value indicating whether automation support is enabled for custom container controls.
        /// Setting this property to true replaces the default automation peer for all standard containers in WPF XAML that use automation peers, allowing them to participate in UI automation.
        /// </summary>
        public static bool Enabled { get; set; }
    }

    /// <summary>
    /// Represents a <see cref="System.Windows.Controls.StackPanel"/> that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableStackPanel : StackPanel
    {
        /// <summary>
        /// Enabled is read each time a peer is created. Turning it off falls back to the stock WPF
        /// peer behaviour.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Represents a specialized ContentControl that supports automation by overriding the automation peer
    /// creation process. If automation is enabled, the custom automation peer is created to enhance
    /// accessibility and automation scenarios.
    /// </summary>
    /// <remarks>The AutomatableContentControl class overrides the OnCreateAutomationPeer method to provide
    /// custom automation support when enabled via AutomatableContainers.Enabled. If automation is disabled, the
    /// default automation behavior is used.</remarks>
    public class AutomatableContentControl : ContentControl
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Represents a <see cref="System.Windows.Controls.Border"/> that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableBorder : Border
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Represents a <see cref="System.Windows.Controls.Grid"/> container that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableGrid : Grid
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Represents an <see cref="System.Windows.Controls.ItemsControl"/> that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableItemsControl : ItemsControl
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Represents a <see cref="System.Windows.Controls.ScrollViewer"/> that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableScrollViewer : ScrollViewer
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Represents a <see cref="System.Windows.Controls.Canvas"/> that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableCanvas : Canvas
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }
    
    /// <summary>
    /// Represents a <see cref="System.Windows.Controls.DockPanel"/> that supports UI automation by
    /// creating a custom automation peer when enabled via <see cref="AutomatableContainers.Enabled"/>.
    /// </summary>
    public class AutomatableDockPanel : DockPanel
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (!AutomatableContainers.Enabled)
            {
                return base.OnCreateAutomationPeer();
            }
            
            return new AutomatableContainerPeer(this);
        }
    }

    /// <summary>
    /// Provides an automation peer for container controls when <see cref="AutomatableContainers.Enabled"/> is set.
    /// Exposes the container's automation control type and visibility state to automation clients.
    /// </summary>
    public class AutomatableContainerPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Shared by every container type. It reports each container as a Group so screen readers
        /// and test tools can find it in the control view.
        /// </summary>
        public AutomatableContainerPeer(FrameworkElement owner) : base(owner)
        {
        }

        /// <summary>
        /// Hidden containers drop out of the control view, so automation clients do not see
        /// invisible groups.
        /// </summary>
        protected override bool IsControlElementCore()
        {
            return Owner.IsVisible;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }
    }
    
    /// <summary>
    /// Automatable TextBlock - this is usefull when customizing the SentenceCaseTextBlock so that the TextBlock will permit with accessibility
    /// </summary>
    public class AutomatableTextBlock : TextBlock
    {
        /// <summary>
        /// Always uses the custom peer, independent of AutomatableContainers.Enabled.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AutomatableTextBlockAutomationPeer(this);
        }
    }

    /// <summary>
    /// Provides an automation peer for <see cref="System.Windows.Controls.TextBlock"/> that always reports it as a control element.
    /// </summary>
    public class AutomatableTextBlockAutomationPeer : TextBlockAutomationPeer
    {
        public AutomatableTextBlockAutomationPeer(TextBlock owner) : base(owner)
        {
        }

        /// <summary>
        /// Forces the text block into the control view wherever it is placed, so its text stays
        /// reachable by automation clients.
        /// </summary>
        protected override bool IsControlElementCore() => true;
    }
}
