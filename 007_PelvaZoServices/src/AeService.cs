/*
 * Wraps an anti-exploit controller and exposes its exclusions, protected apps, options and
 * detected exploits, raising its notifications again as .NET events. The controller is resolved
 * only when the valreTec raises NewServiceContextCreated for the Ae controller id, and Init runs
 * right after. Until then the members that use the null-conditional operator do nothing and return
 * empty arrays, empty strings or zero. Protection state, status and blocked count are cached in
 * fields that the private On handlers update before raising the matching event. Protected apps and
 * exploits are cached by id in dictionaries, loaded from the controller on first lookup or on
 * added or updated notifications.
 */
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PelvaZo.Services.Helpers;

namespace PelvaZo.Services;

public partial class AeService : IAEService
{
    /// <summary>
    /// Not readonly because it is assigned in OnNewServiceContextCreated after construction; it
    /// stays null until a matching context arrives.
    /// </summary>
    private IAEControllerX _aeController;
    private readonly IOSFacilities _osFacilities;
    private readonly ILogger _logger;
    /// <summary>
    /// Cached copies of the controller's state and status; before any notification or error they
    /// hold the enums' default values.
    /// </summary>
    private _AeState _state;
    private _AeStatus _status;
    /// <summary>
    /// Changed only through OnBlockCountNotification, and only when the reported total differs.
    /// </summary>
    private ulong _totalExploitsBlocked;
    private readonly IValreTec _valreTec;

    /// <summary>
    /// Cache of protected apps keyed by app id, filled by LoadProtectedApp and pruned by removed
    /// notifications.
    /// </summary>
    private readonly Dictionary<string, ProtectedApp> _protectedApps = [];
    /// <summary>
    /// Cache of detected exploits keyed by exploit id; the id is only the key and is not stored in
    /// the DetectedExploit value.
    /// </summary>
    private readonly Dictionary<string, DetectedExploit> _exploits = [];

    /// <summary>
    /// Registers UnsubscribeViewModels under this class's name so that the unsubscription service
    /// can later detach event handlers.
    /// </summary>
    public AeService(IValreTec valreTec,
                     IOSFacilities osFacilities,
                     IUnsubscriptionService unsubscriptionService,
                     ILoggerFactory loggerFactory)
    {
        // The controller is not resolved here; it is delivered later through this event.
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
        _osFacilities = osFacilities;
        _valreTec = valreTec;
        _logger = loggerFactory.CreateLogger<AeService>();
        unsubscriptionService.RegisterForUnsubscription(nameof(AeService), UnsubscribeViewModels);

    }

    public event Action<_AeStatus> ProtectionStatusChanged;
    public event Action<_AeState> ProtectionStateChanged;
    public event Action<AEExclusionDetails> ExclusionAdded;
    public event Action<AEExclusionDetails> ExclusionRemoved;
    public event Action ExclusionsCleared;
    public event Action<ulong> TotalExploitsBlockedChanged;
    public event Action<ExploitBlockNotificationDetails> ExploitBlocked;
    public event Action<string> ProtectedAppUpdated;
    public event Action<string> ProtectedAppRemoved;
    public event Action<string> ProtectedAppAdded;
    public event Action ProtectedAppsCleared;
    public event Action<_AeOptionName, int> OptionChanged;
    public event Action<ExploitNotificationDetails> ExploitAdded;
    public event Action<ExploitNotificationDetails> ExploitRemoved;
    public event Action ExploitsCleared;
    public event Action<string, string> DoCollectBrowserCacheFiles;

    public _AeState ProtectionState => _state;
    public _AeStatus ProtectionStatus => _status;

    public ulong TotalExploitsBlocked => _totalExploitsBlocked;

    /// <summary>
    /// Maps the effective status to a flag. For example, state AeStateEnabled with status AeWarning
    /// gives true, and AeEnabled gives true only when DelayedStart is false. Any state other than
    /// AeStateEnabled makes GetProtectionStatus return AeDisabled, so the result is false.
    /// </summary>
    public bool IsProtectionEnabled => GetProtectionStatus() switch
    {
        _AeStatus.AeEnabled => !_valreTec.DelayedStart,
        _AeStatus.AeWarning or _AeStatus.AeProblematicApps => true,
        _ => false,
    };

    /// <summary>
    /// Calls GetExclusion once for each id. It returns an empty list when there is no controller or
    /// the controller reports no ids.
    /// </summary>
    public List<AEExclusionDetails> GetExclusionList()
    {
        var ids = GetExclusionIDs();
        if (ids == null || ids.Length == 0)
        {
            return [];
        }

        return ids.Select(id =>
        {
            // If the controller is null, hash and path keep the empty strings that GetExclusion
            // assigns.
            GetExclusion(id, out var hash, out var path);
            return new AEExclusionDetails {ID = id, Hash = hash, Path = path};
        }).ToList();
    }

    public string[] GetExclusionIDs() => _aeController?.GetExclusionIDs() ?? Array.Empty<string>();

    public void GetExclusion(string id, out string hash, out string path)
    {
        // Both are set before the call because they are passed by ref and must stay defined when
        // the controller is null.
        hash = path = string.Empty;
        _aeController?.GetExclusion(id, ref hash, ref path);
    }

    public void AddExclusion(string hash, string path)
    {
        // Only a COMException is caught and logged; the caller gets no sign of failure, and other
        // exception types propagate.
        try
        {
            _aeController?.AddExclusion(hash, path);
        }
        catch (COMException e)
        {
            _logger.Warning(e, "Failed to add AE exclusion.");
        }
    }

    public void ClearExclusions()
    {
        try
        {
            _aeController?.ClearExclusions();
        }
        catch (COMException e)
        {
            _logger.Warning(e, "Failed to clear AE exclusions.");
        }

    }

    public void RemoveExclusion(string id)
    {
        try
        {
            _aeController?.RemoveExclusion(id);
        }
        catch(COMException e)
        {
            _logger.Warning(e, $"Failed to remove AE exclusion {id}.");
        }
    }

    public void StartProtection() => _aeController?.StartProtection();

    /// <summary>
    /// A thread without elevation hands the work to the assistant process with "--DisableAe" and
    /// returns without touching the controller. Only an elevated thread calls the controller
    /// directly.
    /// </summary>
    public void StopProtection()
    {
        if (!_osFacilities.IsThreadElevated())
        {
            _osFacilities.RunDraberiaAssistant("--DisableAe");
            return;
        }
        _aeController?.StopProtection();
    }

    public string[] GetProtectedAppIDs() => _aeController?.GetProtectedAppIDs() ?? Array.Empty<string>();

    /// <summary>
    /// Loads the app on a cache miss, then returns the cached entry. A hit is not queried again, so
    /// the entry is only as fresh as the last updated notification. If the controller is null,
    /// LoadProtectedApp dereferences it.
    /// </summary>
    public ProtectedApp GetProtectedApp(string id)
    {
        if (!_protectedApps.ContainsKey(id))
        {
            LoadProtectedApp(id);
        }
        return _protectedApps[id];
    }

    /// <summary>
    /// This does not touch _protectedApps; the entry is cached later by GetProtectedApp or by the
    /// added notification handler.
    /// </summary>
    public void AddProtectedApp(string appDisplayName, string fileName, _AeAppFamilyId family, bool shielded) => _aeController?.AddProtectedApp(appDisplayName, fileName, family, shielded);

    public void ModProtectedApp(ProtectedApp app) =>  _aeController?.ModProtectedApp(app.Id, app.DisplayName, app.FileName, app.Family, app.Shielded);

    public void RemoveProtectedApp(string appId) => _aeController?.RemoveProtectedApp(appId);

    public void ClearProtectedApps() => _aeController?.ClearProtectedApps();

    /// <summary>
    /// Returns 0 when there is no controller, which cannot be told apart from an option whose value
    /// is 0.
    /// </summary>
    public int GetOption(_AeOptionName optionName) => _aeController?.GetAeOption(optionName) ?? 0;

    public int GetOptionValidFamilies(_AeOptionName optionName) => _aeController?.GetAeOptionValidFamilies(optionName) ?? 0;

    public int[] GetAllOptionValidFamilies() => _aeController?.GetAllAeOptionValidFamilies() ?? Array.Empty<int>();

    public int[] GetAllOptions() => _aeController?.GetAllAeOptions() ?? Array.Empty<int>();

    public void SetOption(_AeOptionName optionName, int option) => _aeController?.SetAeOption(optionName, option);

    public void SetAllOptions(int[] allOptions) => _aeController?.SetAllAeOptions(allOptions);

    public void SetDefaultOptions() => _aeController?.SetAeDefaultOptions();

    public void ProcessBrowserCacheFileList(string blockId, string cacheFileListFileName) => _aeController?.ProcessBrowserCacheFileList(blockId, cacheFileListFileName);

    /// <summary>
    /// Uses the same lazy caching as GetProtectedApp; LoadExploit fills the entry on a miss.
    /// </summary>
    public DetectedExploit GetExploit(string id)
    {
        if (!_exploits.ContainsKey(id))
        {
            LoadExploit(id);
        }

        return _exploits[id];
    }

    public string[] GetExploitIDs() => _aeController?.GetExploitIDs() ?? Array.Empty<string>();

    /// <summary>
    /// Hands the helper each event's current delegate and a lambda that removes a delegate from
    /// that event. All sixteen declared events are listed, so any new event needs a line here.
    /// </summary>
    private void UnsubscribeViewModels()
    {
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectionStatusChanged,
                                                                del => ProtectionStatusChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectionStateChanged,
                                                                del => ProtectionStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionAdded,
                                                                del => ExclusionAdded -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionRemoved,
                                                                del => ExclusionRemoved -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionsCleared,
                                                                del => ExclusionsCleared -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(TotalExploitsBlockedChanged,
                                                                del => TotalExploitsBlockedChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExploitBlocked,
                                                                del => ExploitBlocked -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectedAppUpdated,
                                                                del => ProtectedAppUpdated -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectedAppRemoved,
                                                                del => ProtectedAppRemoved -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectedAppAdded,
                                                                del => ProtectedAppAdded -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectedAppsCleared,
                                                                del => ProtectedAppsCleared -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(OptionChanged,
                                                                del => OptionChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExploitAdded,
                                                                del => ExploitAdded -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExploitRemoved,
                                                                del => ExploitRemoved -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExploitsCleared,
                                                                del => ExploitsCleared -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(DoCollectBrowserCacheFiles,
                                                                del => DoCollectBrowserCacheFiles -= del);
    }

    /// <summary>
    /// Notifications for other controller ids are ignored. A null context leaves the controller
    /// unset and marks communication errors.
    /// </summary>
    private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
    {
        if (controllerId != _ControllerId.ControllerAe)
        {
            return;
        }

        if (resolverContext == null)
        {
            SetErrorStates();
            _logger.Warning("Could not resolve AEController, setting Error states.");
            return;
        }
        // Init runs only after _aeController is assigned.
        _aeController = resolverContext.Resolve<IAEControllerX>();
        Init();
        _logger.Info("AeService initialized.");
    }

    private void SetErrorStates()
    {
        // Sets the fields directly, so ProtectionStateChanged and ProtectionStatusChanged are not
        // raised for the error states.
        _state = _AeState.AeStateErrorCommunication;
        _status = _AeStatus.AeErrorCommunication;
    }

    private void OnStateChanged(int state)
    {
        // A C# enum cast does not validate, so an integer with no named member is stored and
        // raised as it is.
        _state = (_AeState)state;
        ProtectionStateChanged?.Invoke(_state);
    }

    private void OnStatusChanged(int status)
    {
        _status = (_AeStatus)status;
        ProtectionStatusChanged?.Invoke(_status);
    }

    private void OnExclusionNotification(_AeExclusionEventType eventType, string exclusionId, string hash, string path)
    {
        switch (eventType)
        {
            case _AeExclusionEventType.AeExclusionEventTypeAdded:
            {
                var exclusion = new AEExclusionDetails {ID = exclusionId, Hash = hash, Path = path};
                ExclusionAdded?.Invoke(exclusion);
                break;
            }
            case _AeExclusionEventType.AeExclusionEventTypeRemoved:
            {
                var exclusion = new AEExclusionDetails {ID = exclusionId, Hash = hash, Path = path};
                ExclusionRemoved?.Invoke(exclusion);
                break;
            }
            case _AeExclusionEventType.AeExclusionEventTypeCleared:
                ExclusionsCleared?.Invoke();
                break;
        }
    }

    private void OnBlockCountNotification(ulong totalThreatsBlocked)
    {
        // Raises the event only on a real change. Reports of 5 and then 5 again give one event; a
        // later 6 gives a second.
        if (_totalExploitsBlocked != totalThreatsBlocked)
        {
            _totalExploitsBlocked = totalThreatsBlocked;
            TotalExploitsBlockedChanged?.Invoke(_totalExploitsBlocked);
        }
    }

    /// <summary>
    /// Copies the six strings into one details object so subscribers receive a single argument.
    /// </summary>
    private void OnExploitBlockNotificationV2(string detectionID, string appDisplayName, string layerText,
                                              string protectionTechnique, string blockedFileName, string url)
    {
        var exploitNotification = new ExploitBlockNotificationDetails
        {
            DetectionId = detectionID,
            AppDisplayName = appDisplayName,
            LayerText = layerText,
            ProtectionTechnique = protectionTechnique,
            BlockedFileName = blockedFileName,
            Url = url
        };
        ExploitBlocked?.Invoke(exploitNotification);
    }

    private void OnProtectedAppNotification(_AeProtectedAppEventType eventType, string appId)
    {
        switch (eventType)
        {
            case _AeProtectedAppEventType.AeProtectedAppEventTypeAdded:
                // The app is loaded before the event is raised, so a subscriber that calls
                // GetProtectedApp finds the new entry already cached.
                LoadProtectedApp(appId);
                ProtectedAppAdded?.Invoke(appId);
                break;
            // The guard means a removed notification with a null id matches no case and does
            // nothing, which avoids Remove throwing on a null key.
            case _AeProtectedAppEventType.AeProtectedAppEventTypeRemoved when appId != null:
                _protectedApps.Remove(appId);
                ProtectedAppRemoved?.Invoke(appId);
                break;
            case _AeProtectedAppEventType.AeProtectedAppEventTypeUpdated:
                // Reloads from the controller, replacing the stale cached entry before subscribers
                // are told.
                LoadProtectedApp(appId);
                ProtectedAppUpdated?.Invoke(appId);
                break;
            case _AeProtectedAppEventType.AeProtectedAppEventTypeCleared:
                ProtectedAppsCleared?.Invoke();
                break;
        }
    }

    private void OnOptionChanged(_AeOptionName optionName, int option)
    {
        OptionChanged?.Invoke(optionName, option);
    }

    private void OnExploitListNotification(_AeExploitListEventType eventType, string exploitId, string hash, string path)
    {
        switch (eventType)
        {
            case _AeExploitListEventType.AeExploitListEventTypeAdded:
                // The exploit is cached before ExploitAdded fires, so GetExploit from a handler
                // finds it cached.
                LoadExploit(exploitId);
                var exploitAdded = new ExploitNotificationDetails
                {
                    ExploitId = exploitId,
                    Hash = hash,
                    Path = path
                };
                ExploitAdded?.Invoke(exploitAdded);
                break;
            // A null id skips this case, so Dictionary.Remove is never called with a null key.
            case _AeExploitListEventType.AeExploitListEventTypeRemoved when exploitId != null:
                _exploits.Remove(exploitId);
                var exploitRemoved = new ExploitNotificationDetails {ExploitId = exploitId, Hash = hash, Path = path};
                ExploitRemoved?.Invoke(exploitRemoved);
                break;
            case _AeExploitListEventType.AeExploitListEventTypeCleared:
                // The whole exploit cache is emptied before ExploitsCleared fires, so handlers
                // that call GetExploit reload from the controller.
                _exploits.Clear();
                ExploitsCleared?.Invoke();
                break;
        }
    }

    private void OnDoCollectBrowserCacheFiles(string BlockId, string userName)
    {
        DoCollectBrowserCacheFiles?.Invoke(BlockId, userName);
    }

    /// <summary>
    /// Queries the controller for every field and overwrites any cached entry for the id.
    /// </summary>
    private void LoadProtectedApp(string id)
    {
        // The locals start at default because they are passed by ref; anything the controller
        // leaves unset keeps its default.
        string displayName = default, fileName = default;
        _AeAppFamilyId family = default;
        bool shielded = default, hidden = default, userApp = default;
        _aeController.GetProtectedApp(id, ref displayName, ref fileName, ref family, ref shielded,
                                      ref hidden, ref userApp);
        var protectedApp = new ProtectedApp
        {
            Id = id,
            DisplayName = displayName,
            FileName = fileName,
            Family = family,
            Shielded = shielded,
            Hidden = hidden,
            UserApp = userApp
        };
        // Indexer assignment replaces an existing entry instead of throwing as Add would, so
        // reloads on update are safe to repeat.
        _protectedApps[id] = protectedApp;
    }

    private void LoadExploit(string id)
    {
        _aeController.GetExploit(id, out var hash, out var path);
        var exploit = new DetectedExploit {Hash = hash, Path = path};
        _exploits[id] = exploit;
    }

    /// <summary>
    /// State takes precedence over status. The cached status counts only while the state is
    /// AeStateEnabled; every other state reads as AeDisabled.
    /// </summary>
    private _AeStatus GetProtectionStatus() => ProtectionState switch
    {
        _AeState.AeStateEnabled => ProtectionStatus,
        _ => _AeStatus.AeDisabled,
    };
}
