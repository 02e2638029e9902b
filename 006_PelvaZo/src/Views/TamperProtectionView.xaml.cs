/*
 * Code-behind for the tamper protection view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace PelvaZo.Views;

public partial class TamperProtectionView : UserControl
{
  public TamperProtectionView() {
    InitializeComponent();
  }
}
