using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The firewall's create/edit rule modal (CustomizeRuleViewModel): its tabs and the region that
/// shows the standard or advanced rule settings.
/// </summary>
public partial class WindowsFirewallControlEditRuleView : UserControl
{
    public WindowsFirewallControlEditRuleView()
    {
        InitializeComponent();
    }
}
