using System.Windows.Controls;

namespace PelvaZo.Views;

/// <summary>
/// The alternate DNS server the VPN uses (AlternateDNSViewModel).
/// </summary>
public partial class AlternateDNSView : UserControl
{
  public AlternateDNSView() {
    InitializeComponent();
  }
}
