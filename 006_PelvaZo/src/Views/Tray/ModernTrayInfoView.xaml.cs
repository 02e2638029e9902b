using System.Windows.Controls;

namespace PelvaZo.Views.Tray;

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
