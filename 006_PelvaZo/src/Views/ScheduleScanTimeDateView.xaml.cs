using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ScheduleScanTimeDateView.xaml: the scheduled scan's second step: name, start, repeat and recovery.
/// </summary>
public partial class ScheduleScanTimeDateView : UserControl
{
    public ScheduleScanTimeDateView()
    {
        InitializeComponent();
    }
}
