using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for TrustedAdvisorThisPcView.xaml
/// </summary>
public partial class TrustedAdvisorThisPcView : UserControl
{
    public TrustedAdvisorThisPcView()
    {
        InitializeComponent();
    }
}
