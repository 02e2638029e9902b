using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for MainNavigationBarView.xaml
/// </summary>
public partial class MainNavigationBarView : UserControl
{
    public MainNavigationBarView()
    {
        InitializeComponent();
    }
}
