using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Adds one VPN connection rule (AddVPNConnectionRuleViewModel).
/// </summary>
public partial class AddVPNConnectionRuleView : UserControl
{
  public AddVPNConnectionRuleView() {
    InitializeComponent();
  }
}
