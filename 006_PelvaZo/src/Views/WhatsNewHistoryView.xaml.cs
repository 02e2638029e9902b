using System.Windows.Controls;
using PelvaZo.ViewModels.Notifications;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WhatsNewHistoryView.xaml; its view model stands in PelvaZo.ViewModels.Notifications,
/// where the name convention does not look.
/// </summary>
public partial class WhatsNewHistoryView : UserControl
{
    public WhatsNewHistoryView(WhatsNewHistoryViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
