using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for DraberiaPremiumView.xaml
/// </summary>
public partial class DraberiaPremiumView : UserControl
{
    public DraberiaPremiumView()
    {
        InitializeComponent();
    }
}
