using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanSelectView.xaml
/// </summary>
public partial class ScanSelectView : UserControl
{
    public ScanSelectView()
    {
        InitializeComponent();
    }
}
