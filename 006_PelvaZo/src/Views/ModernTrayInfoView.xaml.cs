using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ModernTrayInfoView.xaml
/// </summary>
public partial class ModernTrayInfoView : UserControl
{
    public ModernTrayInfoView()
    {
        InitializeComponent();
    }
}
