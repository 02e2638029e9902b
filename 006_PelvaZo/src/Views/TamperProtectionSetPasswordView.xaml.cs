using System.Windows;
using System.Windows.Controls;
using PelvaZo.ViewModels;

namespace PelvaZo.Views;

/// <summary>
/// The tamper protection password step; the entries go to the view model only as SecureStrings.
/// </summary>
public partial class TamperProtectionSetPasswordView : UserControl
{
    public TamperProtectionSetPasswordView()
    {
        InitializeComponent();
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        (DataContext as TamperProtectionSetPasswordViewModel)?.Submit(PasswordBox.SecurePassword, ConfirmationBox.SecurePassword);
    }
}
