using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for UpgradeToPremiumView.xaml
/// </summary>
public partial class UpgradeToPremiumView : UserControl
{
    public UpgradeToPremiumView()
    {
        InitializeComponent();
    }
}
