using System.Windows.Controls;

namespace PelvaZo.Views.Dialogs;

/// <summary>
/// Interaction logic for ServiceNotRespondingDialog.xaml
/// </summary>
public partial class ServiceNotRespondingDialog : UserControl
{
    public ServiceNotRespondingDialog()
    {
        InitializeComponent();
    }
}
