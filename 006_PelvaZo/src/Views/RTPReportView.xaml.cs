using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for RTPReportView.xaml
/// </summary>
public partial class RTPReportView : UserControl
{
    public RTPReportView()
    {
        InitializeComponent();
    }
}
