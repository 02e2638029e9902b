using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for NotificationsView.xaml
/// </summary>
public partial class NotificationsView : UserControl
{
    public NotificationsView()
    {
        InitializeComponent();
    }
}
