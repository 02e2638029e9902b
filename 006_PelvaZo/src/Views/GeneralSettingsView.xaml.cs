using System.Text.RegularExpressions;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for GeneralSettingsView.xaml
/// </summary>
public partial class GeneralSettingsView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it runs.
  /// </summary>
  public GeneralSettingsView() {
    InitializeComponent();
  }

  /// <summary>
  /// A PasswordBox doesn't bind: each change hands the view model the password as a SecureString.
  /// </summary>
  private void ProxyPasswordChanged(object sender, RoutedEventArgs e) {
    ((PelvaZo.ViewModels.GeneralSettingsViewModel)DataContext).ProxyPassword = ProxyPasswordBox.SecurePassword;
  }

  /// <summary>
  /// Marking the event handled stops the typed text from reaching the port box.
  /// </summary>
  private void PreviewPortInputHandler(object sender, TextCompositionEventArgs e) {
    // The pattern is anchored only at the start, so it tests the first character.
    var regex = new Regex("^[0-9]");
    e.Handled = !regex.IsMatch(e.Text);
  }

  /// <summary>
  /// Cancels any paste that does not parse as an unsigned 32-bit number.
  /// </summary>
  private void PortPastingHandler(object sender, DataObjectPastingEventArgs e) {
    if (e.DataObject.GetDataPresent(typeof(string))) {
      string textData = (string)e.DataObject.GetData(typeof(string));
      // Negative, empty or over-4294967295 text fails to parse and is rejected.
      if (!uint.TryParse(textData, out uint isValidInput)) {
        e.CancelCommand();
      }
    }
    else {
      e.CancelCommand();
    }
  }
}
