using System.Windows.Controls;

namespace PelvaZo.Views.Notifications;

/// <summary>
/// Interaction logic for NotificationCenterView.xaml
/// </summary>
public partial class NotificationCenterView : UserControl
{
    public NotificationCenterView()
    {
        InitializeComponent();
    }
}
