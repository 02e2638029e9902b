using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for SimpleNotificationView.xaml
/// </summary>
public partial class SimpleNotificationView : UserControl
{
    public SimpleNotificationView()
    {
        InitializeComponent();
    }
}
