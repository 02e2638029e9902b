using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for WhatsNewNotificationView.xaml
/// </summary>
public partial class WhatsNewNotificationView : UserControl
{
    public WhatsNewNotificationView()
    {
        // Loads the XAML markup; named elements from it are null until this runs.
        InitializeComponent();
    }
}
