using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for WebcamAccessNotificationView.xaml
/// </summary>
public partial class WebcamAccessNotificationView : UserControl
{
    public WebcamAccessNotificationView()
    {
        // Loads the XAML markup; named elements from it are null until this runs.
        InitializeComponent();
    }
}
