/*
 * Holds the shredding list and drives one background run at a time. TryAddItem picks a path
 * through a dialog, adds it and sizes it on a worker. Start snapshots the ReadyToShred items and
 * hands them to Shred on another worker, which shreds each file in turn and reports totals and
 * statuses through events. The list, the id counter and the totals are guarded by _sync, and
 * ShredderStatus gates every change, so the list can only be edited while Idle until Done closes a
 * finished run. Pause, Resume and Cancel work through a reset event that the run checks before
 * each item and each file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services;

/// <summary>
/// Keeps the shredder's list and runs the shredding in the background, one file at a time through
/// MbCutService.ShredFile. The list and the run outlive the shredder page, which only mirrors them.
/// </summary>
public class FileShredderService : IFileShredderService
{
    private readonly IMbCutService _mbCutService;
    private readonly IFileDialogService _fileDialogService;
    private readonly ILogger _logger;
    /// <summary>
    /// Guards _items, _nextId and the ShredDetails totals; events are always raised after the lock
    /// is left.
    /// </summary>
    private readonly object _sync = new();
    private readonly List<ShredderItem> _items = [];
    /// <summary>
    /// Starts set so a run never waits; Pause resets it, and Resume, Cancel and Start set it again.
    /// </summary>
    private readonly ManualResetEventSlim _resumed = new(true);
    /// <summary>
    /// Replaced by every Start; Cancel acts on the latest run's source and does nothing before the
    /// first Start.
    /// </summary>
    private CancellationTokenSource? _cancellation;
    /// <summary>
    /// Ids start at 1 and are never reused, even after removal, so an ItemRemoved id can't name a
    /// newer item.
    /// </summary>
    private int _nextId;

    public FileShredderService(IMbCutService mbCutService, IFileDialogService fileDialogService, ILoggerFactory loggerFactory)
    {
        _mbCutService = mbCutService;
        _fileDialogService = fileDialogService;
        _logger = loggerFactory.CreateLogger<FileShredderService>();
    }

    public event Action<ShredderStatus>? ShredderStatusChanged;
    public event Action<ShredDetails>? ShredDetailsChanged;
    public event Action<ShredderItem>? ItemAdded;
    public event Action<ShredderItem>? ItemChanged;
    public event Action<int>? ItemRemoved;

    public ShreddingMode ShreddingMode { get; private set; }
    public ShredderStatus ShredderStatus { get; private set; }
    public ShredDetails ShredDetails { get; private set; } = new();

    public IEnumerable<ShredderItem> Items
    {
        get
        {
            lock (_sync)
            {
                // Returns a copy, so callers can enumerate while workers add or remove items.
                return _items.ToList();
            }
        }
    }

    /// <summary>
    /// Asks the user for a file or folder. A cancelled dialog adds nothing and is no failure; a
    /// path the system needs (the Windows and program folders) is refused.
    /// </summary>
    public bool TryAddItem(ItemType itemType)
    {
        // Only an idle shredder accepts items; during or after a run the call fails without
        // opening a dialog.
        if (ShredderStatus != ShredderStatus.Idle)
        {
            return false;
        }

        var result = itemType == ItemType.File
            ? _fileDialogService.OpenFileDialog(string.Empty, "*.*|*.*", string.Empty, ProtectedPaths())
            : _fileDialogService.OpenDirectoryDialog(string.Empty, ProtectedPaths());
        var path = itemType == ItemType.File ? result.FileName : result.SelectedPath;
        if (string.IsNullOrEmpty(path))
        {
            return !IsRefused(result);
        }

        ShredderItem item;
        lock (_sync)
        {
            // Paths are compared without case, so C:\A.txt and c:\a.txt are one item. A duplicate
            // still returns true and adds nothing.
            if (_items.Any(i => string.Equals(i.Path, path, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            // Trailing separators are trimmed first because Path.GetFileName gives an empty name
            // for a folder path such as C:\Data\; with the trim it gives Data.
            item = new ShredderItem
            {
                Id = ++_nextId,
                Type = itemType,
                Name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)),
                Location = Path.GetDirectoryName(path) ?? string.Empty,
                Path = path,
                Status = ItemStatus.CalculatingSize
            };
            _items.Add(item);
        }

        ItemAdded?.Invoke(item);
        // Sizing runs on the thread pool so a large folder walk doesn't hold the caller. Until it
        // finishes, the item stays CalculatingSize and Start skips it.
        Task.Run(() => CalculateSize(item));
        return true;
    }

    public void RemoveItem(int id)
    {
        lock (_sync)
        {
            // The status check and the removal share the lock; an unknown id raises no event.
            if (ShredderStatus != ShredderStatus.Idle || _items.RemoveAll(i => i.Id == id) == 0)
            {
                return;
            }
        }

        ItemRemoved?.Invoke(id);
        // Totals are recomputed from the remaining items rather than decremented.
        UpdateTotals();
    }

    public void RemoveAllItems()
    {
        List<int> removed;
        lock (_sync)
        {
            if (ShredderStatus != ShredderStatus.Idle)
            {
                return;
            }

            // Ids are captured before Clear so that one ItemRemoved per item can be raised outside
            // the lock.
            removed = _items.Select(i => i.Id).ToList();
            _items.Clear();
        }

        removed.ForEach(id => ItemRemoved?.Invoke(id));
        UpdateTotals();
    }

    public void Start(ShreddingMode shreddingMode)
    {
        List<ShredderItem> items;
        lock (_sync)
        {
            if (ShredderStatus != ShredderStatus.Idle)
            {
                return;
            }

            // Only successfully sized items are shredded; CalculatingSize and CalculationError
            // items stay untouched. An empty snapshot still starts a run, which ends at once as
            // Complete.
            items = _items.Where(i => i.Status == ItemStatus.ReadyToShred).ToList();
            ShreddingMode = shreddingMode;
            // Each run gets a fresh token, so an earlier Cancel doesn't stop this one. _resumed is
            // set again in case a previous run was left paused.
            _cancellation = new CancellationTokenSource();
            _resumed.Set();
        }

        SetStatus(ShredderStatus.InProgress);
        var token = _cancellation.Token;
        Task.Run(() => Shred(items, token));
    }

    /// <summary>The run stops before its next file; Paused follows once the current file is done.</summary>
    public void Pause()
    {
        if (ShredderStatus != ShredderStatus.InProgress)
        {
            return;
        }

        // Resetting before the status change means the worker's next WaitWhilePaused sees both and
        // moves Pausing on to Paused.
        _resumed.Reset();
        SetStatus(ShredderStatus.Pausing);
    }

    public void Resume()
    {
        if (ShredderStatus is not (ShredderStatus.Pausing or ShredderStatus.Paused))
        {
            return;
        }

        // The status returns to InProgress before the event is set, so the woken worker finds
        // InProgress and doesn't mark itself Paused again.
        SetStatus(ShredderStatus.InProgress);
        _resumed.Set();
    }

    public void Cancel()
    {
        // There is no status check. Setting _resumed wakes a paused worker so that WaitWhilePaused
        // returns false at once; a file already being shredded finishes first.
        _cancellation?.Cancel();
        _resumed.Set();
    }

    /// <summary>Closes a finished run: the list is emptied and the shredder is idle again.</summary>
    public void Done()
    {
        // A live run can't be closed; from any other status, including Idle, the call proceeds.
        if (ShredderStatus is ShredderStatus.InProgress or ShredderStatus.Pausing or ShredderStatus.Paused)
        {
            return;
        }

        ShreddingMode = ShreddingMode.Unused;
        // Idle must come before RemoveAllItems, which returns without clearing unless the status
        // is Idle.
        SetStatus(ShredderStatus.Idle);
        RemoveAllItems();
    }

    private void Shred(List<ShredderItem> items, CancellationToken token)
    {
        var failed = false;
        try
        {
            foreach (var item in items)
            {
                // Checked before each item: a pause holds here, and a cancel ends the loop,
                // leaving the later items at ReadyToShred.
                if (!WaitWhilePaused(token))
                {
                    break;
                }

                SetItemStatus(item, ItemStatus.ShredInProgress);
                var errorCodes = new List<int>();
                // A folder is walked again at shred time, so files added after sizing are shredded
                // too.
                List<string> files = item.Type == ItemType.File ? [item.Path] : EnumerateFiles(item.Path);
                foreach (var file in files)
                {
                    // Also checked per file, so a pause or cancel takes effect inside a large
                    // folder; on cancel, the files not yet reached stay in place.
                    if (!WaitWhilePaused(token))
                    {
                        break;
                    }

                    // The size is read before shredding, since the file is gone afterwards. An
                    // unreadable size adds 0 bytes, but a shredded file still counts once.
                    var size = FileSize(file);
                    if (_mbCutService.ShredFile(file, ShreddingMode, out var errorCode))
                    {
                        AddShredded(size);
                    }
                    else
                    {
                        _logger.LogWarning("Could not shred a file, error {ErrorCode}.", errorCode);
                        errorCodes.Add(errorCode);
                    }
                }

                // The folder itself is removed only when every file was shredded and the run
                // wasn't cancelled. A failed removal adds its HResult to the item's error codes.
                if (item.Type == ItemType.Folder && errorCodes.Count == 0 && !token.IsCancellationRequested)
                {
                    DeleteShreddedFolder(item.Path, errorCodes);
                }

                item.ErrorCodes = errorCodes;
                failed |= errorCodes.Count > 0;
                // Errors outrank cancellation. A cancelled item with errors becomes ShredError, a
                // cancelled item without errors goes back to ReadyToShred, and any other item
                // becomes ShredCompleted.
                SetItemStatus(item, errorCodes.Count > 0 ? ItemStatus.ShredError
                    : token.IsCancellationRequested ? ItemStatus.ReadyToShred : ItemStatus.ShredCompleted);
            }

            // Cancelled outranks Error, which outranks Complete, so a cancelled run with failed
            // items ends as Cancelled.
            SetStatus(token.IsCancellationRequested ? ShredderStatus.Cancelled
                : failed ? ShredderStatus.Error : ShredderStatus.Complete);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Shredding was interrupted.");
            // Any exception not handled per file, such as a folder that can't be enumerated, ends
            // the whole run as Interrupted; items keep whatever status they had.
            SetStatus(ShredderStatus.Interrupted);
        }
    }

    private bool WaitWhilePaused(CancellationToken token)
    {
        // Pausing becomes Paused only here on the worker, once the previous file is done. If
        // Resume already set InProgress, nothing changes.
        if (!_resumed.IsSet && ShredderStatus == ShredderStatus.Pausing)
        {
            SetStatus(ShredderStatus.Paused);
        }

        // Returns at once while the event is set; otherwise it blocks this worker thread until
        // Resume or Cancel.
        _resumed.Wait();
        return !token.IsCancellationRequested;
    }

    private void CalculateSize(ShredderItem item)
    {
        try
        {
            List<string> files = item.Type == ItemType.File ? [item.Path] : EnumerateFiles(item.Path);
            // An IO or access error in the walk or in any length read marks the whole item
            // CalculationError; other exception types aren't caught here.
            item.SizeBytes = files.Sum(file => new FileInfo(file).Length);
            item.FileCount = files.Count;
            item.Status = ItemStatus.ReadyToShred;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            _logger.LogWarning(ex, "Could not size a shredder item.");
            item.Status = ItemStatus.CalculationError;
        }

        lock (_sync)
        {
            // An item removed while it was being sized raises no ItemChanged, so listeners never
            // hear of an item they already dropped.
            if (!_items.Contains(item))
            {
                return;
            }
        }

        ItemChanged?.Invoke(item);
        UpdateTotals();
    }

    private void UpdateTotals()
    {
        lock (_sync)
        {
            // Totals include ReadyToShred and every later status, so items already shredded or
            // failed stay counted.
            var ready = _items.Where(i => i.Status != ItemStatus.CalculatingSize && i.Status != ItemStatus.CalculationError).ToList();
            ShredDetails = new ShredDetails
            {
                TotalSizeBytes = ready.Sum(i => i.SizeBytes),
                TotalFileCount = ready.Sum(i => i.FileCount)
            };
        }

        ShredDetailsChanged?.Invoke(ShredDetails);
    }

    private void AddShredded(long size)
    {
        lock (_sync)
        {
            // A copy with both counters raised is built under the lock and replaces the whole
            // object, so a reader never sees one counter updated without the other.
            ShredDetails = ShredDetails with
            {
                ShreddedSizeBytes = ShredDetails.ShreddedSizeBytes + size,
                ShreddedFileCount = ShredDetails.ShreddedFileCount + 1
            };
        }

        ShredDetailsChanged?.Invoke(ShredDetails);
    }

    private void SetItemStatus(ShredderItem item, ItemStatus status)
    {
        item.Status = status;
        ItemChanged?.Invoke(item);
    }

    private void SetStatus(ShredderStatus status)
    {
        ShredderStatus = status;
        ShredderStatusChanged?.Invoke(status);
    }

    /// <summary>
    /// An AttributesToSkip of 0 includes hidden and system files, which EnumerationOptions skips by
    /// default; subfolders are searched too.
    /// </summary>
    private static List<string> EnumerateFiles(string folder) =>
        Directory.EnumerateFiles(folder, "*", new EnumerationOptions { RecurseSubdirectories = true, AttributesToSkip = 0 }).ToList();

    private static long FileSize(string file)
    {
        try
        {
            return new FileInfo(file).Length;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            // Returning 0 keeps a file whose length can't be read in the run; the shred call then
            // decides what happens to it.
            return 0;
        }
    }

    private void DeleteShreddedFolder(string folder, List<int> errorCodes)
    {
        try
        {
            // The delete is recursive, so empty subfolders left after shredding are removed as
            // well.
            Directory.Delete(folder, true);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            _logger.LogWarning(ex, "Could not remove a shredded folder.");
            errorCodes.Add(ex.HResult);
        }
    }

    /// <summary>
    /// A dialog that gave no path was cancelled or refused a protected path. Kept apart so that the
    /// Windows Forms result type is only loaded when no path was given.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsRefused(FileDialogResult result) => result.DialogResult == System.Windows.Forms.DialogResult.Abort;

    /// <summary>
    /// These are the system folders passed to both dialogs. Empty entries, which GetFolderPath
    /// gives for a folder the machine lacks, are dropped, and trailing separators are trimmed so
    /// the paths compare evenly.
    /// </summary>
    private static IReadOnlyCollection<string> ProtectedPaths() =>
        new[]
            {
                Environment.SpecialFolder.Windows, Environment.SpecialFolder.System, Environment.SpecialFolder.SystemX86,
                Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86
            }
            .Select(Environment.GetFolderPath)
            .Where(path => !string.IsNullOrEmpty(path))
            .Select(path => path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
            .ToList();
}
