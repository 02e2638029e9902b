/*
 * Wraps file and folder pickers and an async file save behind an interface, and returns picker
 * results as DTOs, so callers never touch dialog APIs directly.
 */
using PelvaZo.Services.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PelvaZo.Services.Interfaces
{
    public interface IFileDialogService
    {
        FileDialogResult OpenFileDialog(string title, string filter, string defaultFolder = "");
        /// <summary>
        /// This overload requires an explicit starting folder and a collection of excluded paths.
        /// The shorter overload defaults the folder to an empty string.
        /// </summary>
        FileDialogResult OpenFileDialog(string title, string filter, string folder, IReadOnlyCollection<string> excludedPaths);
        FilesDialogResult OpenMultiselectFileDialog(string title, string filter, string defaultFolder = "");
        /// <summary>
        /// Both defaults here are nullable, unlike the open dialogs, whose folder defaults to an
        /// empty string.
        /// </summary>
        FileDialogResult OpenSaveDialog(string title, string filter, string? defaultFileName = null, string? defaultSaveFolder = null);
        FileDialogResult OpenDirectoryDialog(string defaultFolder = "");
        FileDialogResult OpenDirectoryDialog(string folder, IReadOnlyCollection<string> excludedPaths);
        /// <summary>
        /// This is the only member that returns a Task.
        /// </summary>
        Task SaveFileAsync(string file, string data);
    }
}
