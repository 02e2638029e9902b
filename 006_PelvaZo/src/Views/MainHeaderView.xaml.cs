using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for MainHeaderView.xaml
/// </summary>
public partial class MainHeaderView : UserControl
{
    public MainHeaderView()
    {
        InitializeComponent();
    }
}
