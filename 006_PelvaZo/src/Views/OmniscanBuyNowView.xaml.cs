using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for OmniscanBuyNowView.xaml
/// </summary>
public partial class OmniscanBuyNowView : UserControl
{
    public OmniscanBuyNowView()
    {
        InitializeComponent();
    }
}
