using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The security advisor modal: its tab and the region the tab's page shows in.
/// </summary>
public partial class SecurityAdvisorView : UserControl
{
    public SecurityAdvisorView()
    {
        InitializeComponent();
    }
}
