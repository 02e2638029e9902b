using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanDetectionsView.xaml: the ScanDetectionModal the scan progress opens with its live detections.
/// </summary>
public partial class ScanDetectionsView : UserControl
{
    public ScanDetectionsView()
    {
        InitializeComponent();
    }
}
