using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for TrustedAdvisorTrialEndedView.xaml: the PlusTrialEnded modal the advisor card opens once the advisor trial has ended.
/// </summary>
public partial class TrustedAdvisorTrialEndedView : UserControl
{
    public TrustedAdvisorTrialEndedView()
    {
        InitializeComponent();
    }
}
