/*
 * A Grid that can take keyboard focus, sits in the tab order, uses the "MB.ControlFocus" resource
 * as its focus visual, and reports itself to UI Automation as a text element through a private
 * peer. The static constructor changes defaults for every instance, while the focus visual and
 * peer are set up per instance.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelvaZo.Views.CustomControls
{
    public class AccessibleGrid : Grid
    {
        static AccessibleGrid()
        {
            // UIElement defaults Focusable to false, so without this override a Grid could never
            // receive keyboard focus, and the tab stop setting below would have no effect.
            FocusableProperty.OverrideMetadata(typeof(AccessibleGrid), new FrameworkPropertyMetadata(true));
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(AccessibleGrid), new FrameworkPropertyMetadata(true));
        }

        public AccessibleGrid() : base()
        {
            SetResourceReference(FocusVisualStyleProperty, "MB.ControlFocus");
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AccessibleGridAutomationPeer(this);
        }

        private sealed class AccessibleGridAutomationPeer : FrameworkElementAutomationPeer
        {
            public AccessibleGridAutomationPeer(AccessibleGrid owner) : base(owner)
            {
            }

            /// <summary>
            /// Reporting Text rather than the default lets assistive tools read the grid as
            /// content.
            /// </summary>
            protected override AutomationControlType GetAutomationControlTypeCore()
            {
                return AutomationControlType.Text;
            }

            protected override string GetClassNameCore()
            {
                return nameof(AccessibleGrid);
            }

            protected override bool IsContentElementCore()
            {
                return true;
            }

            protected override bool IsControlElementCore()
            {
                return true;
            }
        }
    }
}
