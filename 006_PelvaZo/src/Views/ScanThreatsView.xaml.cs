using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanThreatsView.xaml
/// </summary>
public partial class ScanThreatsView : UserControl
{
    public ScanThreatsView()
    {
        InitializeComponent();
    }
}
