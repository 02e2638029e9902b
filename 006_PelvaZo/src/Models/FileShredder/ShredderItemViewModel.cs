using PelvaZo.Helpers;
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using Prism.Mvvm;
using System.Linq;
using System.Collections.Generic;

namespace PelvaZo.Models.FileShredder;

/// <summary>
/// The view model that stores and updates data and renders to a file/folder shrededr item.
/// </summary>
public class ShredderItemViewModel : BindableBase
{
    private ItemType _type;
    private string? _name;
    private string? _location;
    private string? _size;
    private ItemStatus _status;
    private string? _statusMessage;

    /// <summary>
    /// Initializes the view model
    /// </summary>
    /// <param name="shredderItem">the shredder item</param>
    public ShredderItemViewModel(ShredderItem shredderItem)
    {
        Id = shredderItem.Id;
        // Type and Status are set through their fields before the Update calls below, because both
        // calls branch on them and no change notification is needed yet.
        _type = shredderItem.Type;
        _name = shredderItem.Name;
        _location = shredderItem.Location;
        _status = shredderItem.Status;
        Path = shredderItem.Path;
        UpdateSize(shredderItem.SizeBytes, shredderItem.FileCount);
        UpdateStatusMessage(shredderItem.ErrorCodes);
    }

    /// <summary>
    /// The unique object identifier.
    /// </summary>
    public int Id { get; init; }

    /// <summary>
    /// The path of the file/folder to be shredded.
    /// </summary>
    public string? Path { get; init; }

    /// <summary>
    /// The size of the file/folder in bytes;
    /// </summary>
    public long SizeBytes { get; private set; }

    /// <summary>
    /// The number of files that exist to be shredded.
    /// </summary>
    public int FileCount { get; private set; }

    /// <summary>
    /// The type of file shread object i.e. file or folder
    /// </summary>
    public ItemType Type { get { return _type; } set { SetProperty(ref _type, value); } }

    /// <summary>
    /// The name of the file/folder to be shredded.
    /// </summary>
    public string? Name { get { return _name; } set { SetProperty(ref _name, value); } }

    /// <summary>
    /// The location of the file/folder to be shredded in the file system.
    /// </summary>
    public string? Location { get { return _location; } set { SetProperty(ref _location, value); } }

    /// <summary>
    /// The file/folder size and possible file count.
    /// </summary>
    public string? Size { get { return _size; } set { SetProperty(ref _size, value); } }

    /// <summary>
    /// The status of the shred operation.
    /// </summary>
    public ItemStatus Status { get { return _status; } set { SetProperty(ref _status, value); } }

    /// <summary>
    /// The status message of the shredder item.
    /// </summary>
    public string? StatusMessage { get { return _statusMessage; } set { SetProperty(ref _statusMessage, value); } }

    /// <summary>
    /// Updates the size of the item based on the file size and file count.
    /// </summary>
    /// <param name="sizeBytes">the file size</param>
    /// <param name="fileCount">the file count</param>
    public void UpdateSize(long sizeBytes, int fileCount)
    {
        // The raw counts are kept even when the text below hides them.
        SizeBytes = sizeBytes;
        FileCount = fileCount;

        // A detected item shows a placeholder instead of a size, though the byte and file counts
        // are still stored for a later call.
        if (Status == ItemStatus.Detected)
        {
            Size = "____";
        }
        else if (Type == ItemType.File)
        {
            Size = DataFormatHelpers.FormatSize(SizeBytes);
        }
        else
        {
            // Folders show the file count alongside the size.
            Size = DataFormatHelpers.FormatSizeAndFileCount(SizeBytes, FileCount);
        }
    }

    /// <summary>
    /// Updates the status message of the shredder item based on the shred operation error codes.
    /// </summary>
    /// <param name="errorCodes"></param>
    public void UpdateStatusMessage(IReadOnlyCollection<int> errorCodes)
    {
        // Any other status, including Processed with error codes, leaves the existing message
        // unchanged.
        if (Status == ItemStatus.Processed && (errorCodes == null || errorCodes.Count == 0))
        {
            StatusMessage = TranslationService.GetValue("SuccessfullyShredded");
        }
        else if (Status == ItemStatus.Warning)
        {
            // A file with more than one code falls through to the multiple-files message.
            if (Type == ItemType.File && errorCodes.Count == 1)
            {
                int code = errorCodes.First();
                StatusMessage = string.Format(TranslationService.GetValue("ErrorShredFile"), code, DataFormatHelpers.GetErrorMessage(code));
            }
            else if (errorCodes.Count == 1)
            {
                int code = errorCodes.First();
                // Only code 3 gets its own detailed text; any other single code shows the generic
                // single-file message.
                StatusMessage = code == 3
                    ? string.Format(TranslationService.GetValue("ErrorShredFolder"), code, DataFormatHelpers.GetErrorMessage(code))
                    : TranslationService.GetValue("ErrorShredFolderSingleFile");
            }
            else
            {
                // An empty list also lands here and reports a count of 0.
                StatusMessage = string.Format(TranslationService.GetValue("ErrorShredFolderMultipleFiles"), errorCodes.Count);
            }
        }
    }
}
