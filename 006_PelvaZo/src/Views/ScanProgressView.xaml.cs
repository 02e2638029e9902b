using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanProgressView.xaml
/// </summary>
public partial class ScanProgressView : UserControl
{
    public ScanProgressView()
    {
        InitializeComponent();
    }
}
