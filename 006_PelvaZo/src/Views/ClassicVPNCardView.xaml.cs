using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ClassicVPNCardView.xaml
/// </summary>
public partial class ClassicVPNCardView : UserControl
{
    public ClassicVPNCardView()
    {
        InitializeComponent();
    }
}
