using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The firewall modal: its tabs and the region that shows the selected tab.
/// </summary>
public partial class WindowsFirewallControlView : UserControl
{
    public WindowsFirewallControlView()
    {
        InitializeComponent();
    }
}
