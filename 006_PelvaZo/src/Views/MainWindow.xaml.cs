using System.Windows;

namespace PelvaZo.Views;

/// <summary>
/// The shell: App.CreateShell resolves it, and its regions hold the navigation bar, the header,
/// the main content and the three modal layers.
/// </summary>
public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
