using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for VpnConnectedNotificationView.xaml
/// </summary>
public partial class VpnConnectedNotificationView : UserControl
{
    public VpnConnectedNotificationView()
    {
        // Loads the XAML markup; named elements from it are null until this runs.
        InitializeComponent();
    }
}
