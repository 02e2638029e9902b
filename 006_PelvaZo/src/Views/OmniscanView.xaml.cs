using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The first-scan flow's frame (MainNavigationPage.Omniscan): its progress and the region its
/// pages are shown in.
/// </summary>
public partial class OmniscanView : UserControl
{
    public OmniscanView()
    {
        InitializeComponent();
    }
}
