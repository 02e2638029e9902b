using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ClassicDashboardNotificationAreaView.xaml
/// </summary>
public partial class ClassicDashboardNotificationAreaView : UserControl
{
    public ClassicDashboardNotificationAreaView()
    {
        InitializeComponent();
    }
}
