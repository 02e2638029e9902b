using System.Windows.Controls;

namespace PelvaZo.Views.Dialogs;

/// <summary>
/// Interaction logic for SimpleDialogWithCheckbox.xaml
/// </summary>
public partial class SimpleDialogWithCheckbox : UserControl
{
    public SimpleDialogWithCheckbox()
    {
        InitializeComponent();
    }
}
