/*
 * Carries several selected file paths together with the dialog's outcome.
 */
using System.Windows.Forms;

namespace PelvaZo.Services.Dto
{
public class FilesDialogResult
    {
    public string[] FilePaths { get; set; }
    public DialogResult DialogResult { get; set; } // i.e. Result.OK or Result.Cancel
}
}
