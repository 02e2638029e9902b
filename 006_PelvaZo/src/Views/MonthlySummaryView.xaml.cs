using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for MonthlySummaryView.xaml: the MonthlySummary modal.
/// </summary>
public partial class MonthlySummaryView : UserControl
{
    public MonthlySummaryView()
    {
        InitializeComponent();
    }
}
