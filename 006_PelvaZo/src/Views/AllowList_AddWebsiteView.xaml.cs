using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for AllowList_AddWebsiteView.xaml
/// </summary>
public partial class AllowList_AddWebsiteView : UserControl
{
    public AllowList_AddWebsiteView()
    {
        InitializeComponent();
    }
}
