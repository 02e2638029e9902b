using System.Windows.Controls;

namespace PelvaZo.Views;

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
