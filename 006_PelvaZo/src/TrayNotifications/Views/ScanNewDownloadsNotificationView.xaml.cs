using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for ScanNewDownloadsNotificationView.xaml
/// </summary>
public partial class ScanNewDownloadsNotificationView : UserControl
{
    public ScanNewDownloadsNotificationView()
    {
        InitializeComponent();
    }
}
