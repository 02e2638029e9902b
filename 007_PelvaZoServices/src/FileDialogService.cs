/*
 * Shows Windows Forms and WPF file and folder dialogs and packs the user's choice into
 * FileDialogResult or FilesDialogResult. The overloads that take excludedPaths run the chosen path
 * through IsExcludedPath. That method normalizes the path with NormalizePath, rejects directory
 * reparse points, and compares the result against the excluded list. A rejected choice comes back
 * as DialogResult.Abort with a null path, so callers can tell it apart from a cancel.
 * SaveFileAsync writes text straight to disk without any dialog.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using System.Windows.Forms;

using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Microsoft.Win32;


namespace PelvaZo.Services;

public class FileDialogService : IFileDialogService
{
    public FileDialogResult OpenFileDialog(string title, string filter, string defaultFolder = "")
    {
        // A null folder becomes an empty string, which leaves the dialog to pick its own starting
        // folder.
        var dialog = new OpenFileDialog
        {
            Filter = filter,
            Title = title,
            InitialDirectory = defaultFolder ?? string.Empty
        };

        var dialogResult = dialog.ShowDialog();
        var result = new FileDialogResult { DialogResult = dialogResult };
        if (dialogResult == DialogResult.OK)
        {
            result.FileName = dialog.FileName;
        }

        return result;
    }

    public FileDialogResult OpenFileDialog(string title, string filter, string folder, IReadOnlyCollection<string> excludedPaths)
    {
        var dialog = new OpenFileDialog
        {
            Filter = filter,
            Title = title,
            InitialDirectory = folder ?? string.Empty
        };

        var dialogResult = dialog.ShowDialog();
        var result = new FileDialogResult { DialogResult = dialogResult };
        if (dialogResult != DialogResult.OK)
        {
            return result;
        }

        var fileName = dialog.FileName;
        // File picks use the prefix test, so with "C:\Data" excluded, "C:\Data\a.txt" is rejected.
        if (IsExcludedPath(fileName, excludedPaths, startsWith: true))
        {
            result.FileName = null;
            // Abort rather than Cancel marks a choice that was made but refused.
            result.DialogResult = DialogResult.Abort;
        }
        else
        {
            result.FileName = fileName;
            result.DialogResult = DialogResult.OK;
        }

        return result;
    }

    public FilesDialogResult OpenMultiselectFileDialog(string title, string filter, string defaultFolder = "")
    {
        // The WPF dialog returns a nullable bool from ShowDialog, so a null result counts as
        // cancel together with false.
        var dialog = new Microsoft.Win32.OpenFileDialog
        {
            Filter = filter,
            Title = title,
            InitialDirectory = defaultFolder ?? string.Empty,
            Multiselect = true
        };

        if (dialog.ShowDialog() == true)
        {
            // FileNames holds the full path of each selected file in one array.
            return new FilesDialogResult { FilePaths = dialog.FileNames, DialogResult = DialogResult.OK };
        }

        // On cancel, FilePaths is left unset.
        return new FilesDialogResult { DialogResult = DialogResult.Cancel };
    }

    public FileDialogResult OpenSaveDialog(string title, string filter, string defaultFileName = null, string defaultSaveFolder = null)
    {
        var dialog = new SaveFileDialog
        {
            Filter = filter,
            Title = title,
            FileName = string.IsNullOrEmpty(defaultFileName) ? string.Empty : defaultFileName,
            InitialDirectory = string.IsNullOrEmpty(defaultSaveFolder) ? string.Empty : defaultSaveFolder
        };

        var dialogResult = dialog.ShowDialog();
        var result = new FileDialogResult { DialogResult = dialogResult };
        if (dialogResult == DialogResult.OK)
        {
            result.FileName = dialog.FileName;
            // SelectedPath is the folder of the chosen file; for example, "C:\Out\a.txt" gives
            // "C:\Out".
            result.SelectedPath = Path.GetDirectoryName(dialog.FileName);
        }

        return result;
    }

    public FileDialogResult OpenDirectoryDialog(string defaultFolder = "")
    {
        var dialog = new FolderBrowserDialog
        {
            SelectedPath = defaultFolder ?? string.Empty
        };


        var dialogResult = dialog.ShowDialog();
        var result = new FileDialogResult { DialogResult = dialogResult };
        if (dialogResult == DialogResult.OK)
        {
            result.SelectedPath = dialog.SelectedPath;
        }

        return result;
    }

    public FileDialogResult OpenDirectoryDialog(string folder, IReadOnlyCollection<string> excludedPaths)
    {
        var dialog = new FolderBrowserDialog
        {
            SelectedPath = folder ?? string.Empty
        };
        var dialogResult = dialog.ShowDialog();
        var result = new FileDialogResult { DialogResult = dialogResult };
        if (dialogResult != DialogResult.OK)
        {
            return result;
        }

        var dialogFolder = dialog.SelectedPath;
        // Folders use exact matching only, so with "C:\Data" excluded, "C:\Data\Sub" is still
        // accepted.
        if (IsExcludedPath(dialogFolder, excludedPaths, startsWith: false))
        {
            result.SelectedPath = null;
            result.DialogResult = DialogResult.Abort;
        }
        else
        {
            result.SelectedPath = dialogFolder;
            result.DialogResult = DialogResult.OK;
        }

        return result;
    }

    public Task SaveFileAsync(string file, string data)
    {
        // WriteAllTextAsync creates the file or overwrites an existing one, writing UTF-8 without
        // a byte order mark.
        return File.WriteAllTextAsync(file, data);
    }
    /// <summary>
    /// A null, empty or whitespace path counts as excluded, so it is never handed back as a valid
    /// choice.
    /// </summary>
    private static bool IsExcludedPath(string path, IReadOnlyCollection<string> excludedPaths, bool startsWith)
    {
        if (string.IsNullOrWhiteSpace(path))
            return true;

        var fullPath = NormalizePath(path);
        if (IsReparsePoint(fullPath))
            return true;

        // Excluded paths are compared as given, without normalisation, so they must be full paths
        // without a trailing separator. With the prefix test, "C:\Data" matches itself and
        // "C:\Data\File" but not "C:\Database".
        return excludedPaths.Any(excludedPath =>
            startsWith
                ? fullPath.Equals(excludedPath, StringComparison.OrdinalIgnoreCase)
                    || fullPath.StartsWith(excludedPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                : fullPath.Equals(excludedPath, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// GetFullPath resolves relative and ".." segments against the current directory, and trailing
    /// separators are then trimmed. For example, "C:\Data\Sub\..\" becomes "C:\Data", and a drive
    /// root "C:\" becomes "C:".
    /// </summary>
    private static string NormalizePath(string path)
    {
        return Path
            .GetFullPath(path)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }

    /// <summary>
    /// Only an existing directory whose attributes include ReparsePoint, such as a junction or
    /// symbolic link, returns true. For a path naming a file, Exists is false and the result is
    /// false.
    /// </summary>
    private static bool IsReparsePoint(string path)
    {
        var directory = new DirectoryInfo(path);
        return directory.Exists
            && directory.Attributes.HasFlag(FileAttributes.ReparsePoint);
    }
}
