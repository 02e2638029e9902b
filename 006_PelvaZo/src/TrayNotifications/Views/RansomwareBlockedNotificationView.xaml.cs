using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for RansomwareBlockedNotificationView.xaml
/// </summary>
public partial class RansomwareBlockedNotificationView : UserControl
{
    public RansomwareBlockedNotificationView()
    {
        InitializeComponent();
    }
}
