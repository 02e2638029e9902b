using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for RealTimeProtectionView.xaml
/// </summary>
public partial class RealTimeProtectionView : UserControl
{
    public RealTimeProtectionView()
    {
        InitializeComponent();
    }
}
