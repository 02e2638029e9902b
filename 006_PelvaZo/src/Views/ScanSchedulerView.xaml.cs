using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScanSchedulerView.xaml
/// </summary>
public partial class ScanSchedulerView : UserControl
{
    public ScanSchedulerView()
    {
        InitializeComponent();
    }
}
