using System.Windows.Controls;

namespace PelvaZo.Views.SecondaryModals;

/// <summary>
/// Interaction logic for KeepImprovingSecurityView.xaml
/// </summary>
public partial class KeepImprovingSecurityView : UserControl
{
    public KeepImprovingSecurityView()
    {
        InitializeComponent();
    }
}
