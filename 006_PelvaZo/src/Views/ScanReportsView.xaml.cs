using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanReportsView.xaml
/// </summary>
public partial class ScanReportsView : UserControl
{
    public ScanReportsView()
    {
        InitializeComponent();
    }
}
