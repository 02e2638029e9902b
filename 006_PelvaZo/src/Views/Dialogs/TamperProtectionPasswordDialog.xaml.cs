using System.Windows;
using System.Windows.Controls;
using PelvaZo.ViewModels.Dialogs;

namespace PelvaZo.Views.Dialogs;

/// <summary>
/// Interaction logic for TamperProtectionPasswordDialog.xaml. The password stays in the
/// PasswordBox and goes to the view model only as a SecureString.
/// </summary>
public partial class TamperProtectionPasswordDialog : UserControl
{
    public TamperProtectionPasswordDialog()
    {
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        (DataContext as TamperProtectionPasswordDialogViewModel)?.Submit(PasswordBox.SecurePassword);
        PasswordBox.Clear();
    }
}
