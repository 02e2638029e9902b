using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WindowsFirewallControlRulesView.xaml
/// </summary>
public partial class WindowsFirewallControlRulesView : UserControl
{
    public WindowsFirewallControlRulesView()
    {
        InitializeComponent();
    }
}
