using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for WindowsPrivacySettingsView.xaml
/// </summary>
public partial class WindowsPrivacySettingsView : UserControl
{
    public WindowsPrivacySettingsView()
    {
        InitializeComponent();
    }
}
