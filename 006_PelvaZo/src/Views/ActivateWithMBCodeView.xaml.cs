using System.Windows.Controls;
using PelvaZo.ViewModels;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ActivateWithMBCodeView.xaml: the ActivateWithMBCodeView modal, the key or
/// MB code entry whose view model is ActivateLicenseKeyOrMBCodeViewModel.
/// </summary>
public partial class ActivateWithMBCodeView : UserControl
{
    public ActivateWithMBCodeView(ActivateLicenseKeyOrMBCodeViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
