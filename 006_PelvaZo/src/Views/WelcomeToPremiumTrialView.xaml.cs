using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WelcomeToPremiumTrialView.xaml: the premium trial's welcome, where a trial is
/// claimed (the ClaimTrial, LicenseTrialization and TrialInformation modals).
/// </summary>
public partial class WelcomeToPremiumTrialView : UserControl
{
    public WelcomeToPremiumTrialView()
    {
        InitializeComponent();
    }
}
