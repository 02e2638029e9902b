using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanThreatScanResultsView.xaml
/// </summary>
public partial class OmniscanThreatScanResultsView : UserControl
{
    public OmniscanThreatScanResultsView()
    {
        InitializeComponent();
    }
}
