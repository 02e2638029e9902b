using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for RTPBlockedNotificationView.xaml
/// </summary>
public partial class RTPBlockedNotificationView : UserControl
{
    public RTPBlockedNotificationView()
    {
        InitializeComponent();
    }
}
