using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for AllowListView.xaml
/// </summary>
public partial class AllowListView : UserControl
{
    public AllowListView()
    {
        InitializeComponent();
    }
}
