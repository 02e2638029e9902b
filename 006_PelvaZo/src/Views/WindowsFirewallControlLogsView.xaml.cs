using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WindowsFirewallControlLogsView.xaml
/// </summary>
public partial class WindowsFirewallControlLogsView : UserControl
{
    public WindowsFirewallControlLogsView()
    {
        InitializeComponent();
    }
}
