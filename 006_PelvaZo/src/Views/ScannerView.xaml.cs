using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScannerView.xaml
/// </summary>
public partial class ScannerView : UserControl
{
    public ScannerView()
    {
        InitializeComponent();
    }
}
