using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for WebsiteBlockedNotificationView.xaml
/// </summary>
public partial class WebsiteBlockedNotificationView : UserControl
{
    public WebsiteBlockedNotificationView()
    {
        // Loads the XAML markup; named elements from it are null until this runs.
        InitializeComponent();
    }
}
