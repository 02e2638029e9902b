using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanReportView.xaml
/// </summary>
public partial class ScanReportView : UserControl
{
    public ScanReportView()
    {
        InitializeComponent();
    }
}
