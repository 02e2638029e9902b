using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for BuyMoreDevicesOneSubscriptionView.xaml: the NoDevicesAvailableOneOwned and AdditionalDevicesNeeded modals (every purchased seat is used), whose view model offers more seats.
/// </summary>
public partial class BuyMoreDevicesOneSubscriptionView : UserControl
{
    public BuyMoreDevicesOneSubscriptionView()
    {
        InitializeComponent();
    }
}
