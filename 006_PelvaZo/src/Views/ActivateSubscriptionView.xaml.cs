using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ActivateSubscriptionView.xaml
/// </summary>
public partial class ActivateSubscriptionView : UserControl
{
    public ActivateSubscriptionView()
    {
        InitializeComponent();
    }
}
