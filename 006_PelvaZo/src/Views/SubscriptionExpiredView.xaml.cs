using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for SubscriptionExpiredView.xaml
/// </summary>
public partial class SubscriptionExpiredView : UserControl
{
    public SubscriptionExpiredView()
    {
        InitializeComponent();
    }
}
