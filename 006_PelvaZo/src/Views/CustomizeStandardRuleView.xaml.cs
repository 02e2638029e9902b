using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for CustomizeStandardRuleView.xaml
/// </summary>
public partial class CustomizeStandardRuleView : UserControl
{
    public CustomizeStandardRuleView()
    {
        InitializeComponent();
    }
}
