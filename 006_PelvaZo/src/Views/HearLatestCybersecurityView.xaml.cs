using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for HearLatestCybersecurityView.xaml: the mailing list offer of the onboarding's Maybe later when no trial is available.
/// </summary>
public partial class HearLatestCybersecurityView : UserControl
{
    public HearLatestCybersecurityView()
    {
        InitializeComponent();
    }
}
