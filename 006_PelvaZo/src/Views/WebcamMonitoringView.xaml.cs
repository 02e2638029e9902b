using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WebcamMonitoringView.xaml
/// </summary>
public partial class WebcamMonitoringView : UserControl
{
    public WebcamMonitoringView()
    {
        InitializeComponent();
    }
}
