using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for AdvancedScannerView.xaml
/// </summary>
public partial class AdvancedScannerView : UserControl
{
    public AdvancedScannerView()
    {
        InitializeComponent();
    }
}
