using System.Windows.Controls;
using PelvaZo.ViewModels;
using Draberia.Protection.Interop;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for FileShredderView.xaml
/// </summary>
public partial class FileShredderView : UserControl
{
  /// <summary>
  /// InitializeComponent loads the XAML; named elements stay null until it, the constructor's only
  /// step, runs.
  /// </summary>
  public FileShredderView() {
    InitializeComponent();
  }
}
