using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for FreeVpnUnlockedView.xaml: the ActivationResultFailed modal, shown to a user
/// who signed in without a subscription while the free VPN is on.
/// </summary>
public partial class FreeVpnUnlockedView : UserControl
{
    public FreeVpnUnlockedView()
    {
        InitializeComponent();
    }
}
