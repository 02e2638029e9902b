using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanIdentityScanResultsView.xaml
/// </summary>
public partial class OmniscanIdentityScanResultsView : UserControl
{
    public OmniscanIdentityScanResultsView()
    {
        InitializeComponent();
    }
}
