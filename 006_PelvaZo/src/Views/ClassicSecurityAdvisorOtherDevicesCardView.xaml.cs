/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML markup.
 */
using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ClassicSecurityAdvisorOtherDevicesCardView.xaml
/// </summary>
public partial class ClassicSecurityAdvisorOtherDevicesCardView : UserControl
{
    public ClassicSecurityAdvisorOtherDevicesCardView()
    {
        InitializeComponent();
    }
}
