using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanAdvisorResultsView.xaml
/// </summary>
public partial class OmniscanAdvisorResultsView : UserControl
{
    public OmniscanAdvisorResultsView()
    {
        InitializeComponent();
    }
}
