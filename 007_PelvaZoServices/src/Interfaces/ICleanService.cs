/*
 * Contract for the clean and quarantine service. It covers queuing a clean of detection results,
 * listing, restoring and deleting quarantine items, mass unquarantine, and DOR handling. Items are
 * addressed by string ID together with a client type and client ID. A restore begins with
 * StartRestoreQuarantineItems, which returns a bool. Its progress is followed through the
 * restoring flag, the total and restored counts, and the completion events.
 */
using PelvaZo.Services.Dto;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

public interface ICleanService
{
    event Action<CleanStateChangeDetails> CleanStateChanged;
    event Action<bool> EnableMassUnquaratineChanged;           // Fires when enable mass unquarantine setting changes.
    event Action<QuarantineItemAddedDetails> QuarantineItemAdded;
    event Action<QuarantineItemRemovedDetails> QuarantineItemRemoved;
    event Action<ItemRemediatedDetails> ItemRemediated;
    event Action<RestoreQuarantineItemsCompleteDetails> RestoreQuarantineItemsComplete;
    event Action StartupComplete;
    event Action MassUnquarantineComplete;                     // Fires when restoring quarantine items in bulk is complete
    event Action<MassUnquarantineItemRestoredDetails> MassUnquarantineItemRestored;  // Fires when restoring quarantine items in bulk is complete and a particular item is restored

    bool EnableMassUnquarantine { get; }
    bool IsRestoringFromQuarantine { get; }
    int RestoreFromQuarantineTotalCount { get; }
    int RestoredFromQuarantineCount { get; }

    string[] GetQuarantineItems();
    bool StartRestoreQuarantineItems(_ClientType clientType, string clientID, string[] quarantineItemsIds);
    /// <summary>
    /// Failure is reported through the _CCErrorCode and the int Windows error code out parameters
    /// rather than by a return value.
    /// </summary>
    void DeleteQuarantineItems(_ClientType clientType, string clientID, string[] quarantineItemsIds, out _CCErrorCode errorCode, out int winErrorCode);
    QuarantineData GetQuarantineData(string id, out bool ok);
    void QueueClean(_ClientType clientType,
                    string clientID, 
                    string detectionResultsPath,
                    string[] ignoreTraceIDs, 
                    bool autoRebootUponDOR);
    /// <summary>
    /// Pairs with the StartupComplete event, so a subscriber added after startup can query this
    /// instead of waiting for the event.
    /// </summary>
    bool IsStartupComplete();
    bool IsDORRequired();
    /// <summary>
    /// The out parameters carry the history file path, log ID, log type and timestamp alongside the
    /// bool result.
    /// </summary>
    bool IsDORCompleted(out string historyFilePath,
                        out string historyLogID,
                        out _CCHistoryLogType historyLogType,
                        out DateTime timestamp);
    void ClearDORCompletedStatus();
    bool IsChromeResetPromptRequired(int userSessionId, 
                                     string detectionResultsPath, 
                                     string[] ignoreTraceIDs);
    /// <summary>
    /// The interface writes the setting only through this method, because EnableMassUnquarantine
    /// has no setter.
    /// </summary>
    void SetEnabledMassUnquarantine(bool enableMassUnquarantine);
}
