using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for AllowList_SelectTypeView.xaml
/// </summary>
public partial class AllowList_SelectTypeView : UserControl
{
    public AllowList_SelectTypeView()
    {
        InitializeComponent();
    }
}
