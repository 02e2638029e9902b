using System.Windows.Controls;
using PelvaZo.ViewModels;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for DeviceLimitExceededView.xaml: the DeviceLimitExceeded modal, whose view
/// model is DeviceLimitReachedViewModel.
/// </summary>
public partial class DeviceLimitExceededView : UserControl
{
    public DeviceLimitExceededView(DeviceLimitReachedViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
