using System.Windows.Controls;

namespace PelvaZo.Views.WelcomeFlow;

/// <summary>
/// Interaction logic for WelcomeFlowView.xaml
/// </summary>
public partial class WelcomeFlowView : UserControl
{
    public WelcomeFlowView()
    {
        InitializeComponent();
    }
}
