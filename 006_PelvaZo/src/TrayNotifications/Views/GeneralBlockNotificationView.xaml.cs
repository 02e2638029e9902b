using System.Windows.Controls;

namespace PelvaZo.TrayNotifications.Views;

/// <summary>
/// Interaction logic for GeneralBlockNotificationView.xaml
/// </summary>
public partial class GeneralBlockNotificationView : UserControl
{
    public GeneralBlockNotificationView()
    {
        InitializeComponent();
    }
}
