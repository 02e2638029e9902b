using System.Windows.Controls;

namespace PelvaZo.Views.WelcomeFlow;

/// <summary>
/// Interaction logic for WelcomeTrialActivationResultsView.xaml
/// </summary>
public partial class WelcomeTrialActivationResultsView : UserControl
{
    public WelcomeTrialActivationResultsView()
    {
        InitializeComponent();
    }
}
