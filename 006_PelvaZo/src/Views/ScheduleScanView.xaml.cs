using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScheduleScanView.xaml: the scheduled scan's first step: the kind of scan.
/// </summary>
public partial class ScheduleScanView : UserControl
{
    public ScheduleScanView()
    {
        InitializeComponent();
    }
}
