using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for IdentityView.xaml: the Identity page, whose pages the identity navigator
/// shows in IdentityRegion.
/// </summary>
public partial class IdentityView : UserControl
{
    public IdentityView()
    {
        InitializeComponent();
    }
}
