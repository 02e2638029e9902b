using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanScanProgressView.xaml
/// </summary>
public partial class OmniscanScanProgressView : UserControl
{
    public OmniscanScanProgressView()
    {
        InitializeComponent();
    }
}
