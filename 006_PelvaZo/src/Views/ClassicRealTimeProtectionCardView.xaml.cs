using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ClassicRealTimeProtectionCardView.xaml
/// </summary>
public partial class ClassicRealTimeProtectionCardView : UserControl
{
    public ClassicRealTimeProtectionCardView()
    {
        InitializeComponent();
    }
}
