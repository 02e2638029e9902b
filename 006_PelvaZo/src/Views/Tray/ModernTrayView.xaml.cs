using System.Windows;

namespace PelvaZo.Views.Tray;

/// <summary>
/// The tray menu window; ApplicationProxy fills its two regions and closes it.
/// </summary>
public partial class ModernTrayView : Window
{
    public ModernTrayView()
    {
        InitializeComponent();
    }
}
