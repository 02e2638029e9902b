using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanResultsView.xaml
/// </summary>
public partial class ScanResultsView : UserControl
{
    public ScanResultsView()
    {
        InitializeComponent();
    }
}
