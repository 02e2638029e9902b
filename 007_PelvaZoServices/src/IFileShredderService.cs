/*
 * Interface for a shredder that holds items and runs them in the mode passed to Start; Pause,
 * Resume, Cancel and Done control the run. Items are removed by integer id, and ItemRemoved
 * carries that id instead of the item. Other events report changes to status and details.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Services.Enums.FileShredder;

namespace PelvaZo.Services;

public interface IFileShredderService
{
    ShreddingMode ShreddingMode { get; }
    ShredderStatus ShredderStatus { get; }
    ShredDetails ShredDetails { get; }
    IEnumerable<ShredderItem> Items { get; }
    event Action<ShredderStatus> ShredderStatusChanged;
    event Action<ShredDetails> ShredDetailsChanged;
    event Action<ShredderItem> ItemAdded;
    event Action<ShredderItem> ItemChanged;
    event Action<int> ItemRemoved;
    bool TryAddItem(ItemType itemType);
    void RemoveItem(int id);
    void RemoveAllItems();
    void Start(ShreddingMode shreddingMode);
    void Pause();
    void Resume();
    void Cancel();
    void Done();
}
