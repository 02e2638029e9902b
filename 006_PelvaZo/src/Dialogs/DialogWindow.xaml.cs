using System.Windows;
using Prism.Services.Dialogs;

namespace PelvaZo.Dialogs;

/// <summary>
/// The window that the dialog service hosts each dialog view in.
/// </summary>
public partial class DialogWindow : Window, IDialogWindow
{
    public DialogWindow()
    {
        InitializeComponent();
    }

    public IDialogResult Result { get; set; }
}
