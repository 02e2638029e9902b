using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WindowsFirewallControlOverviewView.xaml
/// </summary>
public partial class WindowsFirewallControlOverviewView : UserControl
{
    public WindowsFirewallControlOverviewView()
    {
        InitializeComponent();
    }
}
