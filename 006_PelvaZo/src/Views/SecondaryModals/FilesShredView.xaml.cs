using System.Windows.Controls;

namespace PelvaZo.Views.SecondaryModals;

/// <summary>
/// The shredder's confirmation modal.
/// </summary>
public partial class FilesShredView : UserControl
{
    public FilesShredView()
    {
        InitializeComponent();
    }
}
