using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for WelcomeToMb5NotificationView.xaml
/// </summary>
public partial class WelcomeToMb5NotificationView : UserControl
{
    public WelcomeToMb5NotificationView()
    {
        // Loads the XAML markup; named elements from it are null until this runs.
        InitializeComponent();
    }
}
