using System.Windows.Controls;

namespace Draberia.UI.Controls.Dialogs;

/// <summary>
/// The view of <see cref="SimpleDialogViewModel"/>, opened through the dialog service under
/// <see cref="DialogName"/>.
/// </summary>
public partial class SimpleDialog : UserControl
{
    public const string DialogName = nameof(SimpleDialog);

    public SimpleDialog()
    {
        InitializeComponent();
    }
}
