using System.Windows.Controls;
using PelvaZo.ViewModels;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ExclusionListExportView.xaml: the ExclusionListExport modal, the allow
/// list's backup and restore, whose view model is AllowListBackupRestoreViewModel.
/// </summary>
public partial class ExclusionListExportView : UserControl
{
    public ExclusionListExportView(AllowListBackupRestoreViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
    }
}
