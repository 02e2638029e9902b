using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for MySubscriptionView.xaml
/// </summary>
public partial class MySubscriptionView : UserControl
{
    public MySubscriptionView()
    {
        InitializeComponent();
    }
}
