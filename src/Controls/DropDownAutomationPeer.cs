/*
 * Automation peer for the drop-down button that reports the button's drop-down content as its only
 * automation child.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

namespace QuareFen.Wpf.Controls
{
    internal class DropDownAutomationPeer : FrameworkElementAutomationPeer
    {
        private DropDownButton _dropDownButton;
        public DropDownAutomationPeer(DropDownButton dropDownButton)
            : base(dropDownButton)
        {
            _dropDownButton = dropDownButton;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            // The content is requested on every children query; a null result gives an empty child
            // list.
            FrameworkElement content = _dropDownButton.EnsureDropDownContentLoaded();
            if (content != null)
            {
                // Falls back to a plain FrameworkElementAutomationPeer when the content creates no
                // peer of its own, so the list never holds null.
                return new List<AutomationPeer>() { UIElementAutomationPeer.CreatePeerForElement(content) ?? new FrameworkElementAutomationPeer(content) };
            }

            return new List<AutomationPeer>();
        }
    }
}
