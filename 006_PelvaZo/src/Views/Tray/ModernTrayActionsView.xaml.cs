using System.Windows.Controls;

namespace PelvaZo.Views.Tray;

/// <summary>
/// Interaction logic for ModernTrayActionsView.xaml
/// </summary>
public partial class ModernTrayActionsView : UserControl
{
    public ModernTrayActionsView()
    {
        InitializeComponent();
    }
}
