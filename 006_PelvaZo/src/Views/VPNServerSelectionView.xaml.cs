using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The VPN panel: the server location is chosen by country and city (a first and a final server with multihop).
/// </summary>
public partial class VPNServerSelectionView : UserControl
{
    public VPNServerSelectionView()
    {
        InitializeComponent();
    }
}
