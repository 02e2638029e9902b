using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for FreeVPNBandwidthNotificationView.xaml
/// </summary>
public partial class FreeVPNBandwidthNotificationView : UserControl
{
    public FreeVPNBandwidthNotificationView()
    {
        InitializeComponent();
    }
}
