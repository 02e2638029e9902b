/*
 * Mirrors a clean controller for its subscribers. When a service context for the clean controller
 * appears, the controller is resolved from it and kept, and several public methods forward
 * straight to it. A dictionary keyed by quarantine item ID caches each item's data.
 * LoadQuarantineData fills it in bulk, and the added and removed handlers then keep it current.
 * Private handlers pack their arguments into detail records and raise the matching public events,
 * while three properties track a restore from quarantine between StartRestoreQuarantineItems and
 * the completion handler. Both fields start null, so nothing works before a clean context has been
 * created.
 */
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using System.Collections.Generic;

namespace PelvaZo.Services
{
    public partial class CleanService : ICleanService
    {
        /// <summary>
        /// Controller from the most recent clean service context. It is null until one is created,
        /// so any forwarding member throws NullReferenceException before then.
        /// </summary>
        private ICleanControllerX _cleanController;
        /// <summary>
        /// Maps each quarantine item ID to its data. LoadQuarantineData replaces it wholesale, the
        /// added and removed handlers update it in place, and GetQuarantineItems and
        /// GetQuarantineData read it.
        /// </summary>
        private Dictionary<string, QuarantineData> _quarantineDataCache;

        /// <summary>
        /// The constructor only subscribes. The controller arrives later through
        /// NewServiceContextCreated, and UnsubscribeViewModels is registered under the name
        /// CleanService for the unsubscription service to run.
        /// </summary>
        public CleanService(IValreTec valreTec, IUnsubscriptionService unsubscriptionService) 
        {
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            unsubscriptionService.RegisterForUnsubscription(nameof(CleanService), UnsubscribeViewModels);
        }

        /// <summary>
        /// The private On handlers below raise the events other than EnableMassUnquaratineChanged,
        /// packing their arguments into a details record when the event takes one;
        /// SetEnabledMassUnquarantine raises EnableMassUnquaratineChanged.
        /// </summary>
        public event System.Action<CleanStateChangeDetails> CleanStateChanged;
        public event System.Action<bool> EnableMassUnquaratineChanged;
        public event System.Action<QuarantineItemAddedDetails> QuarantineItemAdded;
        public event System.Action<QuarantineItemRemovedDetails> QuarantineItemRemoved;
        public event System.Action<ItemRemediatedDetails> ItemRemediated;
        public event System.Action<RestoreQuarantineItemsCompleteDetails> RestoreQuarantineItemsComplete;
        public event System.Action StartupComplete;
        public event System.Action MassUnquarantineComplete;
        public event System.Action<MassUnquarantineItemRestoredDetails> MassUnquarantineItemRestored;

        /// <summary>
        /// Nothing is stored here: reads and writes go to the controller, so the value is whatever
        /// the controller holds.
        /// </summary>
        public bool EnableMassUnquarantine
        {
            get => _cleanController.EnableMassUnquarantine;
            private set => _cleanController.EnableMassUnquarantine = value;
        }

        /// <summary>
        /// StartRestoreQuarantineItems sets this and OnRestoreQuarantineItemsComplete clears it;
        /// while it is true, each reported removal counts toward RestoredFromQuarantineCount.
        /// </summary>
        public bool IsRestoringFromQuarantine { get; private set; }

        public int RestoreFromQuarantineTotalCount { get; private set; }

        public int RestoredFromQuarantineCount { get; private set; }

        /// <summary>
        /// Returns the cached IDs rather than asking the controller, in the dictionary's
        /// enumeration order; an empty cache yields an empty array.
        /// </summary>
        public string[] GetQuarantineItems()
        {
            var items = new List<string>();
            foreach (var item in _quarantineDataCache)
            {
                items.Add(item.Key);
            }

            return items.ToArray();
        }

        public bool StartRestoreQuarantineItems(_ClientType clientType, string clientID, string[] quarantineItemsIds)
        {
            // The service may report the removals before the call returns, so the restore is counted
            // from before the request; a rejected request puts any earlier counters back.
            var earlier = (IsRestoringFromQuarantine, RestoreFromQuarantineTotalCount, RestoredFromQuarantineCount);
            IsRestoringFromQuarantine = true;
            // A null ID array counts as zero items; for example, three IDs give a total of 3, and
            // the restored count restarts at 0.
            RestoreFromQuarantineTotalCount = (quarantineItemsIds != null) ? quarantineItemsIds.Length : 0;
            RestoredFromQuarantineCount = 0;
            _cleanController.RestoreQuarantineItemsAsync(clientType, clientID, quarantineItemsIds, out var result);
            if (!result)
            {
                (IsRestoringFromQuarantine, RestoreFromQuarantineTotalCount, RestoredFromQuarantineCount) = earlier;
            }
            // On success the counters stay set until OnRestoreQuarantineItemsComplete resets them.
            return result;
        }

        /// <summary>
        /// Unlike the restore, this leaves the cache and counters alone; entries leave the cache
        /// only when OnQuarantineItemRemoved runs for them.
        /// </summary>
        public void DeleteQuarantineItems(_ClientType clientType, string clientID, string[] quarantineItemsIds, out _CCErrorCode errorCode, out int winErrorCode)
        {
            _cleanController.DeleteQuarantineItems(clientType, clientID, quarantineItemsIds, out errorCode, out winErrorCode);
        }

        public QuarantineData GetQuarantineData(string id, out bool ok) {
            // A missing ID sets ok to false and returns the default QuarantineData; a null ID
            // makes TryGetValue throw ArgumentNullException.
            var found = _quarantineDataCache.TryGetValue(id, out var quarantineData);
            ok = found;

          return quarantineData;
        }

        public void QueueClean(_ClientType clientType, string clientID, string detectionResultsPath, string[] ignoreTraceIDs, bool autoRebootUponDOR)
        {
            _cleanController.QueueClean(clientType, clientID, detectionResultsPath, ignoreTraceIDs, autoRebootUponDOR);
        }

        public bool IsStartupComplete()
        {
            return _cleanController.IsStartupComplete();
        }

        public bool IsDORRequired()
        {
            return _cleanController.IsDORRequired();
        }

        /// <summary>
        /// Returns the controller's answer and passes its history-log details through the out
        /// parameters unchanged.
        /// </summary>
        public bool IsDORCompleted(out string historyFilePath, out string historyLogID, out _CCHistoryLogType historyLogType, out System.DateTime timestamp)
        {
            return _cleanController.IsDORCompleted(out historyFilePath, out historyLogID, out historyLogType, out timestamp);
        }

        public void ClearDORCompletedStatus()
        {
            _cleanController.ClearDORCompletedStatus();
        }

        public bool IsChromeResetPromptRequired(int userSessionId, string detectionResultsPath, string[] ignoreTraceIDs)
        {
            // The session ID is cast to uint, so in an unchecked context a negative value wraps
            // and -1 becomes 4294967295.
            return _cleanController.IsChromeResetPromptRequired((uint)userSessionId, detectionResultsPath, ignoreTraceIDs);
        }

        public void SetEnabledMassUnquarantine(bool enableMassUnquarantine)
        {
            EnableMassUnquarantine = enableMassUnquarantine;
            // Raises the value read back from the controller rather than the argument, so
            // subscribers see what the controller actually holds.
            EnableMassUnquaratineChanged?.Invoke(EnableMassUnquarantine);
        }

        /// <summary>
        /// Runs through the unsubscription service. For each of eight events it hands the helper
        /// the current delegate and a lambda that removes a given delegate from that event.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action<CleanStateChangeDetails>>(CleanStateChanged, del => CleanStateChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action<QuarantineItemAddedDetails>>(QuarantineItemAdded, del => QuarantineItemAdded -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action<QuarantineItemRemovedDetails>>(QuarantineItemRemoved, del => QuarantineItemRemoved -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action<ItemRemediatedDetails>>(ItemRemediated, del => ItemRemediated -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action<RestoreQuarantineItemsCompleteDetails>>(RestoreQuarantineItemsComplete, del => RestoreQuarantineItemsComplete -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action>(StartupComplete, del => StartupComplete -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action>(MassUnquarantineComplete, del => MassUnquarantineComplete -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<System.Action<MassUnquarantineItemRestoredDetails>>(MassUnquarantineItemRestored, del => MassUnquarantineItemRestored -= del);
        }

        private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts for other controllers are ignored.
            if (controllerId != _ControllerId._CleanControllerId)
            {
                return;
            }

            // Each new clean context replaces the controller held before, and Init runs only after
            // the new controller is assigned.
            _cleanController = resolverContext.Resolve<ICleanControllerX>();
            Init();
        }

        private void LoadQuarantineData()
        {
            // A fresh dictionary discards any earlier entries, so after a reload the cache holds
            // only what the controller lists now.
            _quarantineDataCache = new Dictionary<string, QuarantineData>();

            var quarantineItems = _cleanController.GetQuarantineItems();
            // A null list leaves the cache empty rather than throwing.
            if (quarantineItems != null)
            {
              
              foreach (var quarantineItem in quarantineItems)
              {
                string objectInfo;
                string quarantineInfo;

                var quarantineData = new QuarantineData();
                quarantineData.QuarantineItemID = quarantineItem;

                // Fills the record's fields directly through out arguments; objectInfo,
                // quarantineInfo, dataFormatVersion, metadata and actualDataSize are read but not
                // kept.
                _cleanController.GetQuarantineItemDataValuesV2(quarantineItem,
                out quarantineData.ObjectPath,
                out objectInfo,
                out quarantineInfo,
                out quarantineData.ObjectType,
                out var dataFormatVersion,
                out  quarantineData.ThreatId,
                out  quarantineData.ThreatName,
                out  var metadata,
                out  quarantineData.CleanTime,
                out  quarantineData.QuarantineResult,
                out  quarantineData.ParentID,
                out quarantineData.RelationToParent,
                out  var errorCode,
                out var actualDataSize);

                  // Items whose data lookup fails stay out of the cache and so never appear in
                  // GetQuarantineItems. Add throws ArgumentException if the controller lists the
                  // same ID twice.
                  if (errorCode == _CCErrorCode._CC_ERROR_CODE_SUCCESS)
                  {
                    _quarantineDataCache.Add(quarantineItem, quarantineData);
                  }
              }

            }
        }

        /// <summary>
        /// Packs the clean-state arguments into one CleanStateChangeDetails and raises
        /// CleanStateChanged; with no subscribers the record is built and dropped.
        /// </summary>
        private void OnCleanStateChanged(_ClientType clientType, string clientID, string detectionResultsPath, string detectionResultsID, _CleanState cleanState, int lastErrorCode, int numQuarantinedItems, int numRemediatedItems)
        {
            var cleanStateChangeDetails = new CleanStateChangeDetails()
            {
                ClientType = clientType,
                ClientID = clientID,
                DetectionResultsPath = detectionResultsPath,
                DetectionResultsID = detectionResultsID,
                CleanState = cleanState,
                LastErrorCode = lastErrorCode,
                NumQuarantinedItems = numQuarantinedItems,
                NumRemediatedItems = numRemediatedItems
            };

            CleanStateChanged?.Invoke(cleanStateChangeDetails);
        }

        private void OnQuarantineItemAdded(_ClientType clientType, string clientID, string detectionResultsPath, string detectionResultsID, string quarantineItemId, string objectPath, _CCObjectType objectType, int threatId, string threatName, string cleanTime, _QuarantineResult quarantineResult, string parentId, _CCLinkType linkType)
        {
            // The indexer overwrites an existing entry, so a repeated add for one ID replaces its
            // data instead of throwing as Add does in LoadQuarantineData.
            _quarantineDataCache[quarantineItemId] = new QuarantineData()
            {
                QuarantineItemID = quarantineItemId,
                ObjectPath = objectPath,
                ObjectType = objectType,
                CleanTime = cleanTime,
                ThreatName = threatName,
                QuarantineResult = quarantineResult,
                RelationToParent = linkType,
                ParentID = parentId,
                ThreatId = threatId
            };

            // The event also carries the client and detection-results fields, which the cached
            // QuarantineData does not keep.
            var quarantineItemAddedDetails = new QuarantineItemAddedDetails()
            {
                ClientType = clientType,
                ClientID = clientID,
                DetectionResultsPath = detectionResultsPath,
                DetectionResultsID = detectionResultsID,
                QuarantineItemId = quarantineItemId,
                ObjectPath = objectPath,
                ObjectType = objectType,
                ThreatId = threatId,
                ThreatName = threatName,
                CleanTime = cleanTime,
                QuarantineResult = quarantineResult,
                ParentID = parentId,
                LinkType = linkType
            };

            QuarantineItemAdded?.Invoke(quarantineItemAddedDetails);
        }

        private void OnQuarantineItemRemoved(_ClientType clientType, string clientID, string detectionResultsPath, string detectionResultsID, string quarantineItemId)
        {
            var quarantineItemRemovedDetails = new QuarantineItemRemovedDetails()
            {
                ClientType = clientType,
                ClientID = clientID,
                DetectionResultsPath = detectionResultsPath,
                DetectionResultsID = detectionResultsID,
                QuarantineItemId = quarantineItemId
            };

            // An ID absent from the cache is still reported to subscribers.
            if (_quarantineDataCache.ContainsKey(quarantineItemId))
            {
                _quarantineDataCache.Remove(quarantineItemId);
            }

            // Any removal during a restore is counted, whichever ID it is; for example, with a
            // total of 3, two removals leave RestoredFromQuarantineCount at 2.
            if (IsRestoringFromQuarantine)
            {
                RestoredFromQuarantineCount++;
            }

            QuarantineItemRemoved?.Invoke(quarantineItemRemovedDetails);
        }

        private void OnItemRemediated(_ClientType clientType, string clientID, string detectionResultsPath, string detectionResultsID, string traceID)
        {
            var itemRemediatedDetails = new ItemRemediatedDetails()
            {
                ClientType = clientType,
                ClientID = clientID,
                DetectionResultsPath = detectionResultsPath,
                DetectionResultsID = detectionResultsID,
                TraceID = traceID
            };

            ItemRemediated?.Invoke(itemRemediatedDetails);
        }

        private void OnRestoreQuarantineItemsComplete(_ClientType clientType, string clientID, _CCErrorCode errorCode, int winErrorCode)
        {
            // The count is captured before the reset so the event can report it. For example, 2
            // restored of 3 requested gives ItemsRestoredCount 2, while all three properties
            // return to false and 0.
            var itemsRestoredCount = RestoredFromQuarantineCount;

            IsRestoringFromQuarantine = false;
            RestoreFromQuarantineTotalCount = 0;
            RestoredFromQuarantineCount = 0;

            var restoreQuarantineItemsCompleteDetails = new RestoreQuarantineItemsCompleteDetails()
            {
                ClientType = clientType,
                ClientID = clientID,
                ErrorCode = errorCode,
                WinErrorCode = winErrorCode,
                ItemsRestoredCount = itemsRestoredCount
            };

            RestoreQuarantineItemsComplete?.Invoke(restoreQuarantineItemsCompleteDetails);
        }

        /// <summary>
        /// Parameterless controller notifications are re-raised as they are.
        /// </summary>
        private void OnStartupComplete()
        {
            StartupComplete?.Invoke();
        }

        private void OnMassUnquarantineComplete()
        {
            MassUnquarantineComplete?.Invoke();
        }

        /// <summary>
        /// Builds MassUnquarantineItemRestoredDetails from the client, error and item ID arguments
        /// and raises MassUnquarantineItemRestored.
        /// </summary>
        private void OnMassUnquarantineItemRestored(_ClientType clientType, string clientID, string quarantineItemId, string quarantineDataJson, _CCErrorCode errorCode, int winErrorCode)
        {
            var massUnquarantineItemRestoredDetails = new MassUnquarantineItemRestoredDetails()
            {
                ClientID = clientID,
                ClientType = clientType,
                ErrorCode = errorCode,
                WinErrorCode = winErrorCode,
                DetectionResultsID = quarantineItemId
            };

            MassUnquarantineItemRestored?.Invoke(massUnquarantineItemRestoredDetails);
        }
    }
}
