using System.ComponentModel;
using System.Windows;

namespace PelvaZo.Views.Tray;

/// <summary>
/// The tray menu window; ApplicationProxy fills its two regions and cleans them up when it closes.
/// It closes as soon as it loses the focus, as a menu does.
/// </summary>
public partial class ModernTrayView : Window
{
    private bool _isClosing;

    public ModernTrayView()
    {
        InitializeComponent();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        _isClosing = !e.Cancel;
    }

    /// <summary>
    /// A window that is already closing is deactivated too, and may not be closed again.
    /// </summary>
    protected override void OnDeactivated(EventArgs e)
    {
        base.OnDeactivated(e);
        if (!_isClosing)
        {
            Close();
        }
    }
}
