using System.Windows.Controls;
using PelvaZo.ViewModels;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ExclusionListAppView.xaml: the ExclusionListApp modal, where the allow
/// list edits an application entry; its view model is AllowList_AddApplicationViewModel.
/// </summary>
public partial class ExclusionListAppView : UserControl
{
    public ExclusionListAppView(AllowList_AddApplicationViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
