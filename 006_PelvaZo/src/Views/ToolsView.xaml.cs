/*
 * Loads the tools view's XAML, and supplies a template selector that gives file-shredder tool
 * items their own template and every other item the default one.
 */
using System.Windows.Controls;
using System.Windows;
using PelvaZo.ViewModels;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace PelvaZo.Views;

/// <summary>
/// Interaction logic for ToolsView.xaml
/// </summary>
public partial class ToolsView : UserControl
{
  public ToolsView() {
    InitializeComponent();
  }
}

public class ToolTemplateSelector : DataTemplateSelector
{
  public DataTemplate DefaultTemplate { get; set; }
  public DataTemplate FileShredderTemplate { get; set; }

  public override DataTemplate SelectTemplate(object item, DependencyObject container) {
    if (item is FileShredderToolItemViewModel) {
      return FileShredderTemplate;
    }

    // Null items and items of any other type fall back here; if the property is unset, null is
    // returned.
    return DefaultTemplate;
  }
}
