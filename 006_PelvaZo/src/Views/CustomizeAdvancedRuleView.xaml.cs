using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for CustomizeAdvancedRuleView.xaml
/// </summary>
public partial class CustomizeAdvancedRuleView : UserControl
{
    public CustomizeAdvancedRuleView()
    {
        InitializeComponent();
    }
}
