using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for AllowList_AddApplicationView.xaml
/// </summary>
public partial class AllowList_AddApplicationView : UserControl
{
    public AllowList_AddApplicationView()
    {
        InitializeComponent();
    }
}
