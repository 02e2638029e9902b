using System.Windows;

namespace PelvaZo.Views;

/// <summary>
/// Shown on its own thread while the app starts; App sets its step and closes it.
/// </summary>
public partial class LoadingWindow : Window
{
    public LoadingWindow()
    {
        InitializeComponent();
    }
}
