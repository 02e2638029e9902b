/*
 * Carries a chosen file name or folder path with the dialog's outcome.
 */
using System.Windows.Forms;

namespace PelvaZo.Services.Dto
{
public class FileDialogResult
{
    public string FileName { get; set; }
    public string SelectedPath { get; set; }
    public DialogResult DialogResult { get; set; } // i.e. Result.OK or Result.Cancel
}
}
