using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ApplicationBehaviorProtectionView.xaml: the advanced memory protection page.
/// </summary>
public partial class ApplicationBehaviorProtectionView : UserControl
{
    public ApplicationBehaviorProtectionView()
    {
        InitializeComponent();
    }
}
