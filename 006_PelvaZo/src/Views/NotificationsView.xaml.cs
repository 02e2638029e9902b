using System.Windows.Controls;
using PelvaZo.ViewModels.Notifications;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for NotificationsView.xaml; its view model stands in PelvaZo.ViewModels.Notifications,
/// where the name convention does not look.
/// </summary>
public partial class NotificationsView : UserControl
{
    public NotificationsView(NotificationsViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
