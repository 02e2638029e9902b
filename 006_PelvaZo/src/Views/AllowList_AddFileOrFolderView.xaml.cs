using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for AllowList_AddFileOrFolderView.xaml
/// </summary>
public partial class AllowList_AddFileOrFolderView : UserControl
{
    public AllowList_AddFileOrFolderView()
    {
        InitializeComponent();
    }
}
