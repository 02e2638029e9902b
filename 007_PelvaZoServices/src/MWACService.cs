/*
 * Wraps an injected protection controller so that callers can manage web exclusions, start and
 * stop protection, configure brute-force protection and query browsers and browser-guard
 * detections. Until a service context for the matching controller id arrives, the controller field
 * stays null, and every public call either does nothing or returns a default value. Handler
 * methods copy controller-reported state into cached properties first and then raise the matching
 * event, so subscribers that read the properties see the new values. The cached brute-force
 * settings are compared against in the setters, which only forward a change when it differs from
 * the cache.
 */
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

#nullable enable
namespace PelvaZo.Services;

public partial class MWACService : IMWACService
{
    /// <summary>
    /// Null until OnNewServiceContextCreated resolves it for the matching controller id. The ?.
    /// calls throughout rely on this, while the browser-guard and brute-force readers use ! and
    /// need it set.
    /// </summary>
    private IMWACControllerX? _mwacController;
    private readonly IOSFacilities _osFacilities;
    private readonly IValreTec _valreTec;
    private readonly ILogger _logger;
    /// <summary>
    /// Each event is raised only by the private handlers below, after any matching cached property
    /// has been updated. UnsubscribeViewModels detaches all of them.
    /// </summary>
    public event Action<_MwacState>? ProtectionStateChanged;
    public event Action<_MwacStatus>? ProtectionStatusChanged;
    public event Action<MWACExclusionDetails>? ExclusionAdded;
    public event Action<MWACExclusionDetails>? ExclusionRemoved;
    public event Action<MWACExclusionDetails>? ExclusionUpdated;
    public event Action? ExclusionsCleared;
    public event Action<int>? IpBlockCountChanged;
    public event Action<int>? DomainBlockCountChanged;
    public event Action<int>? ProcessBlockCountChanged;
    public event Action<int>? TotalBlockCountChanged;
    public event Action<MwacActionPromptedDetails>? MwacActionPrompted;
    public event Action<WebsiteBlockedNotificationDetails>? WebsiteBlocked;
    public event Action<bool>? BFPStateChanged;
    public event Action<bool>? RemoteDesktopStateChanged;
    public event Action<BFPTriggerSettings>? BFPTriggerSettingsChanged;
    public event Action<BFPProtocolSettings>? BFPProtocolSettingsChanged;
    public event Action<DefaultBrowserChangedDetails>? DefaultBrowserChanged;
    public event Action<BrowserGuardDetectionCount>? BrowserGuardDetectionCountUpdated;


    /// <summary>
    /// Cached mirror of the controller's brute-force settings. It is filled by
    /// GetBruteForceProtectionData and the BFP callbacks, and it is read by the setters to skip
    /// unchanged values. The setters themselves never write it.
    /// </summary>
    public BFPSettings BFPSettings { get; } = new();
    public _MwacState ProtectionState { get; private set; }
    public _MwacStatus ProtectionStatus { get; private set; }
    public int IpBlockCount { get; private set; }
    public int DomainBlockCount { get; private set; }
    public int ProcessBlockCount { get; private set; }
    public int TotalBlockCount { get; private set; }
    public bool IsRemoteDesktopEnabled { get; private set; }
    /// <summary>
    /// True for On only when the delayed-start flag is clear, and always true for either monitoring
    /// status. For example, with state Enabled, status On and DelayedStart true, this gives false.
    /// Any state other than Enabled makes GetProtectionStatus report Off, which gives false.
    /// </summary>
    public bool IsProtectionEnabled
    {
        get
        {
            var status = GetProtectionStatus();
            switch (status)
            {
                case _MwacStatus.MwacStatusOn:
                    return !_valreTec.DelayedStart;
                case _MwacStatus.MwacStatusMonitoring:
                case _MwacStatus.MwacStatusLastMonitoring:
                    return true;
                default:
                    return false;
            }
        }
    }
    /// <summary>
    /// Subscribes to context creation so the controller can be obtained later, and registers
    /// UnsubscribeViewModels under this class's name.
    /// </summary>
    public MWACService(IValreTec valreTec,
        IOSFacilities osFacilities,
        IUnsubscriptionService unsubscriptionService,
        ILoggerFactory loggerFactory)
    {
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
        _osFacilities = osFacilities;
        _valreTec = valreTec;
        _logger = loggerFactory.CreateLogger<MWACService>();
        unsubscriptionService.RegisterForUnsubscription(nameof(MWACService), UnsubscribeViewModels);
    }
    /// <summary>
    /// Makes one GetExclusion call per ID, so each entry costs a second controller round trip. A
    /// null or empty ID array gives an empty list.
    /// </summary>
    public List<MWACExclusionDetails> GetExclusionList()
    {
        var exclusions = GetExclusionIDs();
        if (exclusions is null || exclusions.Length == 0)
        {
            return [];
        }

        return exclusions.Select(id =>
            {
                GetExclusion(id, out var type, out var path);
                return new MWACExclusionDetails
                {
                    ID = id,
                    ExclusionType = type,
                    Path = path
                };
            })
        .ToList();
    }
    public string[] GetExclusionIDs()
    {
        // A missing controller or a null result both give an empty array.
        return _mwacController?.GetMwacExclusionIDs() ?? [];
    }
    /// <summary>
    /// The out values are preset because ?. may skip the call. Without a controller, the caller
    /// gets a URL type and an empty path.
    /// </summary>
    public void GetExclusion(string id, out _MwacExclusionType type, out string path)
    {
        type = _MwacExclusionType.MwacExclusionURL;
        path = string.Empty;
        _mwacController?.GetMwacExclusionID(id, out type, out path);
    }

    /// <summary>
    /// Only the URL type is stripped of its scheme. A COMException from the controller is logged as
    /// a warning and not rethrown.
    /// </summary>
    public void AddExclusion(_MwacExclusionType type, string data)
    {
        // For some reason, url type exclusions must have their schemes removed before being applied.
        if (type == _MwacExclusionType.MwacExclusionURL)
        {
            data = RemoveScheme(data);
        }

        try
        {
            _mwacController?.AddMwacExclusion(type, data);
        }
        catch(COMException ex)
        {
            _logger.LogWarning(ex,
                "Error from MWACController, Adding mwac exclusion by IP when already added by URL.");
        }
    }

    public void ClearExclusions()
    {
        try
        {
            _mwacController?.ClearMwacExclusions();
        }
        catch (COMException ex)
        {
            _logger.LogWarning(ex, "Failed to clear MWAC exclusions.");
        }
    }
    public void RemoveExclusion(string id)
    {
        try
        {
            _mwacController?.RemoveMwacExclusion(id);
        }
        catch (COMException ex)
        {
            _logger.LogWarning(ex, $"Failed to remove MWAC exclusion {id}.");
        }
    }

    /// <summary>
    /// Strips the scheme from URL paths in the same way as AddExclusion. Unlike the add, clear and
    /// remove calls, no COMException is caught here.
    /// </summary>
    public void UpdateExclusion(string id, _MwacExclusionType type, string path)
    {
        string exclPath = path;
        if (type == _MwacExclusionType.MwacExclusionURL)
        {
            exclPath = RemoveScheme(exclPath);
        }
        _mwacController?.UpdateMwacExclusion(id, type, exclPath);
    }

    /// <summary>
    /// Passes the caller's choice back for a messageId that was received through
    /// MwacActionPrompted.
    /// </summary>
    public void SendReply(uint messageId, _MWACAction action)
    {
        _mwacController?.SendReply(messageId, action);
    }

    public void StartProtection()
    {
        _mwacController?.StartProtection();
    }
    /// <summary>
    /// A thread without elevation does not call the controller. Instead it launches the assistant
    /// with the disable argument and returns, so the stop happens outside this process.
    /// </summary>
    public void StopProtection()
    {
        if (!_osFacilities.IsThreadElevated())
        {
            _osFacilities.RunDraberiaAssistant("--DisableWebProtection");
            return;
        }

        _mwacController?.StopProtection();
    }
    /// <summary>
    /// Does nothing without a controller or when the cached flag already equals the request. The
    /// cache is not updated here, because OnBFPStateChangedCallback does that when the controller
    /// reports back.
    /// </summary>
    public void SetBFPEnabled(bool enabled)
    {
        if (_mwacController is not null && BFPSettings.IsBFPEnabled != enabled)
        {
            _mwacController.EnableBFP = enabled;
            // If we are turning on BFP, we need to enable protocol detection so we can get event for that.
            if(enabled)
            {
                // DefaultPort is left unset, which has no effect on the comparison in
                // SetBFPProtocolSettings because that check ignores it. The current port is
                // carried over so only the enabled flag and protocol type can differ.
                var newSettings = new BFPProtocolSettings
                {
                    BFPProtocolType = _BFPProtocolType.BfpProtocolRDP,
                    ProtocolEnabled = true,
                    CurrentPort = BFPSettings.ProtocolSettings.CurrentPort,
                };
                SetBFPProtocolSettings(newSettings);
            }
        }
    }
    /// <summary>
    /// Forwards the new values only when at least one of the four fields differs from the cache.
    /// For example, if the cache holds 5 attempts and the request also holds 5 attempts with the
    /// other fields equal, nothing is sent.
    /// </summary>
    public void SetBFPTriggerSettings(BFPTriggerSettings settings)
    {

        if (BFPSettings.TriggerSettings.NumberOfAttempts != settings.NumberOfAttempts ||
            BFPSettings.TriggerSettings.BlockDurationSecs != settings.BlockDurationSecs ||
            BFPSettings.TriggerSettings.AttemptDurationSecs != settings.AttemptDurationSecs ||
            BFPSettings.TriggerSettings.SkipLocalTraffic != settings.SkipLocalTraffic)
        {
            _mwacController?.SetBFPSettings(settings.NumberOfAttempts, settings.AttemptDurationSecs, settings.BlockDurationSecs, settings.SkipLocalTraffic);
        }
    }
    /// <summary>
    /// Compares enabled, type and current port against the cache. DefaultPort is neither compared
    /// nor sent.
    /// </summary>
    public void SetBFPProtocolSettings(BFPProtocolSettings settings)
    {
        if (BFPSettings.ProtocolSettings.ProtocolEnabled != settings.ProtocolEnabled ||
            BFPSettings.ProtocolSettings.BFPProtocolType != settings.BFPProtocolType ||
            BFPSettings.ProtocolSettings.CurrentPort != settings.CurrentPort)
        {
            _mwacController?.SetBFPProtocolSettings(settings.BFPProtocolType, settings.ProtocolEnabled, settings.CurrentPort);
        }
    }
    public void RestartBFP()
    {
        _mwacController?.RestartBFP();
    }
    public void SetUserSid(string sid)
    {
        _mwacController?.SetUserSid(sid);
    }
    /// <summary>
    /// The out values are preset so they are assigned even when ?. skips the controller call.
    /// </summary>
    public void GetDefaultBrowser(string userSid, out _WebBrowserID browserId, out string name, out string path)
    {
        browserId = default;
        name = string.Empty;
        path = string.Empty;
        _mwacController?.GetDefaultBrowser(userSid, out browserId, out name, out path);
    }
    public void GetDefaultBrowserEx(string userSid, out _WebBrowserID browserId, out string name, out string path,
        out bool isBrowserRunning)
    {
        browserId = default;
        name = string.Empty;
        path = string.Empty;
        isBrowserRunning = false;
        _mwacController?.GetDefaultBrowserEx(userSid, out browserId, out name, out path, out isBrowserRunning);
    }
    /// <summary>
    /// Returns false without a controller. Otherwise the controller's out flag is the result.
    /// </summary>
    public bool IsBrowserInstalled(_WebBrowserID browserId)
    {
        if (_mwacController is null)
        {
            return false;
        }

        _mwacController.IsBrowserInstalled(browserId, out bool isInstalled);

        return isInstalled;
    }
    /// <summary>
    /// The return value is the installed flag. isEnabled comes back separately and is false when
    /// there is no controller.
    /// </summary>
    public bool IsBgInstalled(string userSid, _WebBrowserID browserId, out bool isEnabled)
    {
        if (_mwacController is null)
        {
            isEnabled = false;
            return false;
        }

        _mwacController.IsBgInstalled(userSid, browserId, out bool isInstalled, out isEnabled);

        return isInstalled;
    }
    public bool IsDefaultBrowserBgSupported(string userSid)
    {
        if (_mwacController is null)
        {
            return false;
        }

        _mwacController.IsDefaultBrowserBgSupported(userSid, out bool isBgSupported);

        return isBgSupported;
    }
    /// <summary>
    /// Contexts for other controller ids are ignored. A null context sets the error states but
    /// leaves any previously resolved controller in place. Init runs only after the controller is
    /// assigned.
    /// </summary>
    private void OnNewServiceContextCreated(IResolverContext? resolverContext, _ControllerId controllerId)
    {
        if (controllerId != _ControllerId.CIDMwac)
        {
            return;
        }

        if (resolverContext is null)
        {
            SetErrorStates();
            _logger.LogWarning("Could not resolve MWACController, setting Error states.");
            return;
        }

        _mwacController = resolverContext.Resolve<IMWACControllerX>();
        Init();
        _logger.LogInformation("MWACService initialized.");
    }
    private void SetErrorStates()
    {
        ProtectionState = _MwacState.MwacStateError;
        ProtectionStatus = _MwacStatus.MwacStatusUnknown;
    }
    /// <summary>
    /// For each event, passes its current delegate and a lambda that removes a given delegate from
    /// that event to the shared helper.
    /// </summary>
    private void UnsubscribeViewModels()
    {

        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<_MwacState>>(ProtectionStateChanged, del => ProtectionStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<_MwacStatus>>(ProtectionStatusChanged, del => ProtectionStatusChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<MWACExclusionDetails>>(ExclusionAdded, del => ExclusionAdded -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<MWACExclusionDetails>>(ExclusionRemoved, del => ExclusionRemoved -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<MWACExclusionDetails>>(ExclusionUpdated, del => ExclusionUpdated -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action>(ExclusionsCleared, del => ExclusionsCleared -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<int>>(IpBlockCountChanged, del => IpBlockCountChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<int>>(DomainBlockCountChanged, del => DomainBlockCountChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<int>>(ProcessBlockCountChanged, del => ProcessBlockCountChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<int>>(TotalBlockCountChanged, del => TotalBlockCountChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<MwacActionPromptedDetails>>(MwacActionPrompted, del => MwacActionPrompted -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<WebsiteBlockedNotificationDetails>>(WebsiteBlocked, del => WebsiteBlocked -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<bool>>(BFPStateChanged, del => BFPStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<bool>>(RemoteDesktopStateChanged, del => RemoteDesktopStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<BFPTriggerSettings>>(BFPTriggerSettingsChanged, del => BFPTriggerSettingsChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<BFPProtocolSettings>>(BFPProtocolSettingsChanged, del => BFPProtocolSettingsChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<DefaultBrowserChangedDetails>>(DefaultBrowserChanged, del => DefaultBrowserChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<BrowserGuardDetectionCount>>(BrowserGuardDetectionCountUpdated, del => BrowserGuardDetectionCountUpdated -= del);
    }
    /// <summary>
    /// The int is read as a bit mask, and only the flagged categories are fetched from the
    /// controller. Categories without their flag are left as the new object holds them. A mask
    /// whose fetched counts all come back 0 raises no event.
    /// </summary>
    private void OnBrowserGuardDetectionDataChanged(int bitwiseFlags)
    {
        var flags = (BGDataMaskValue)bitwiseFlags;
        var counts = new BrowserGuardDetectionCount();

        if (flags.HasFlag(BGDataMaskValue.AdTrackerCount))
        {
            counts.AdsTrackers = GetBGAdTrackerCount();
        }
        if (flags.HasFlag(BGDataMaskValue.MalwareDetails))
        {
            counts.Malware = GetBGMalwareCount();
        }
        if (flags.HasFlag(BGDataMaskValue.ScamDetails))
        {
            counts.Scams = GetBGScamCount();
        }
        if (flags.HasFlag(BGDataMaskValue.UserBlockDetails))
        {
            counts.UserBlocks = GetBGUserBlockCount();
        }

        // All counts being 0 indicates that BrowserGuard has been turned off.
        if (counts.AdsTrackers == 0 &&
            counts.Scams == 0 &&
            counts.Malware == 0 &&
            counts.UserBlocks == 0)
        {
            return;
        }

        BrowserGuardDetectionCountUpdated?.Invoke(counts);
    }
    private uint GetBGAdTrackerCount()
    {
        // The ad/tracker figure comes straight from the controller's detection count. The other
        // three categories are counted from their detection lists.
        _mwacController!.GetBgSettings(_BGSettingsType.BgAdTracker, out string _, out int detectionCount);
        return (uint)detectionCount;
    }
    private uint GetBGScamCount()
    {
        return  (uint)GetBGData(_BGSettingsType.BgScam).Count;
    }
    private uint GetBGMalwareCount()
    {
        return (uint)GetBGData(_BGSettingsType.BgMal).Count;
    }
    private uint GetBGUserBlockCount()
    {
        return (uint)GetBGData(_BGSettingsType.BgUserBlock).Count;
    }
    /// <summary>
    /// The controller returns a flat array of alternating URL and category strings. For a length of
    /// 5, i takes 0 and 2, giving two detections, and the unpaired last element is ignored. A
    /// length of 0 or 1 gives an empty list.
    /// </summary>
    private List<BrowserGuardDetection> GetBGData(_BGSettingsType settingsType)
    {
        var subDetections = new List<BrowserGuardDetection>();
        _mwacController!.GetBgSettingsEx(settingsType, out var bgData, out _);
        if (bgData.Length >= 2)
        {
            for (int i = 0; i < bgData.Length - 1; i += 2)
            {
                var detection = new BrowserGuardDetection
                {
                    Url = bgData[i],
                    Category = bgData[i + 1],
                };
                subDetections.Add(detection);
            }
        }
        return subDetections;
    }
    /// <summary>
    /// The int is cast to the enum without a range check. The property is set before the event so
    /// handlers reading ProtectionState see the new value.
    /// </summary>
    private void OnStateChangedCallback(int newState)
    {
        ProtectionState = (_MwacState)newState;
        ProtectionStateChanged?.Invoke(ProtectionState);
    }
    private void OnStatusChangedCallback(int newStatus)
    {
        ProtectionStatus = (_MwacStatus)newStatus;
        ProtectionStatusChanged?.Invoke(ProtectionStatus);
    }
    /// <summary>
    /// The Cleared case ignores the id, type and path. An event type not listed here raises
    /// nothing.
    /// </summary>
    private void OnExclusionsUpdated(_ExclusionEventType eventType, string id, _MwacExclusionType exclusionType, string Path)
    {
        switch (eventType)
        {
            case _ExclusionEventType.MwacExclusionEventAdded:
                var addedExclusion = new MWACExclusionDetails
                {
                    ID = id,
                    ExclusionType = exclusionType,
                    Path = Path
                };
                ExclusionAdded?.Invoke(addedExclusion);
                break;
            case _ExclusionEventType.MwacExclusionEventRemoved:
                var removedExclusion = new MWACExclusionDetails
                {
                    ID = id,
                    ExclusionType = exclusionType,
                    Path = Path
                };
                ExclusionRemoved?.Invoke(removedExclusion);
                break;
            case _ExclusionEventType.MwacExclusionEventUpdated:
                var updatedExclusion = new MWACExclusionDetails
                {
                    ID = id,
                    ExclusionType = exclusionType,
                    Path = Path
                };
                ExclusionUpdated?.Invoke(updatedExclusion);
                break;
            case _ExclusionEventType.MwacExclusionEventCleared:
                ExclusionsCleared?.Invoke();
                break;
        }
    }
    /// <summary>
    /// All four counts are stored before any event fires, so a handler for any one of them can read
    /// the other properties and see the same update.
    /// </summary>
    private void OnWebsiteBlockedCountCallback(int countIP, int countDomain, int countProcess, int total)
    {
        IpBlockCount = countIP;
        DomainBlockCount = countDomain;
        ProcessBlockCount = countProcess;
        TotalBlockCount = total;

        IpBlockCountChanged?.Invoke(countIP);
        DomainBlockCountChanged?.Invoke(countDomain);
        ProcessBlockCountChanged?.Invoke(countProcess);
        TotalBlockCountChanged?.Invoke(total);
    }
    private void OnWebsiteBlockedNotificationCallbackV3(string detectionID, bool reportOnly, string blockListName, string domain, string ipAddress, int port, string processPath, bool direction, bool disposition, int threatCategory)
    {
        var details = new WebsiteBlockedNotificationDetails
        {
            DetectionId = detectionID,
            ReportOnly = reportOnly,
            BlockListName = blockListName,
            Domain = domain,
            IpAddress = ipAddress,
            Port = port,
            ProcessPath = processPath,
            Direction = direction,
            Disposition = disposition,
            ThreatCategory = threatCategory,
        };
        WebsiteBlocked?.Invoke(details);
    }
    /// <summary>
    /// The messageId is kept in the details so a subscriber can answer through SendReply.
    /// </summary>
    private void OnPromptForActionCallback(uint messageId, string threatName, int ruleId, string objectName)
    {
        var actionPromptedDetails = new MwacActionPromptedDetails
        {
            MessageId = messageId,
            ThreatName = threatName,
            RuleId = ruleId,
            ObjectName = objectName
        };
        MwacActionPrompted?.Invoke(actionPromptedDetails);
    }
    private void OnBFPStateChangedCallback(bool enabled)
    {
        BFPSettings.IsBFPEnabled = enabled;
        BFPStateChanged?.Invoke(enabled);
    }
    /// <summary>
    /// The cache is updated first so later SetBFPTriggerSettings calls compare against the
    /// controller's values. Subscribers are then notified, and brute-force protection is restarted
    /// so the new triggers apply.
    /// </summary>
    private void OnBFPSettingsChangedCallback(int numAttempts, int attemptDurationSecs, int blockDurationSecs, bool skipLocalTraffic)
    {
        var settings = new BFPTriggerSettings
        {
            NumberOfAttempts = numAttempts,
            AttemptDurationSecs = attemptDurationSecs,
            BlockDurationSecs = blockDurationSecs,
            SkipLocalTraffic = skipLocalTraffic
        };

        BFPSettings.TriggerSettings = settings;
        BFPTriggerSettingsChanged?.Invoke(settings);
        RestartBFP();
    }
    /// <summary>
    /// Unlike SetBFPProtocolSettings, this also records DefaultPort. The order is the same as in
    /// the trigger handler: cache, then event, then restart.
    /// </summary>
    private void OnBFPProtocolSettingsChangedCallback(_BFPProtocolType protocolType, bool enabled, int currentPort, int defaultPort)
    {
        var settings = new BFPProtocolSettings
        {
            BFPProtocolType = protocolType,
            ProtocolEnabled = enabled,
            CurrentPort = currentPort,
            DefaultPort = defaultPort
        };
        BFPSettings.ProtocolSettings = settings;
        BFPProtocolSettingsChanged?.Invoke(settings);
        RestartBFP();
    }
    private void OnRDPStateChangedCallback(bool enabled)
    {
        IsRemoteDesktopEnabled = enabled;
        RemoteDesktopStateChanged?.Invoke(enabled);
    }
    /// <summary>
    /// This handler and the two association handlers below all raise DefaultBrowserChanged with the
    /// same details type, so subscribers cannot tell which of the three changes occurred.
    /// </summary>
    private void OnDefaultBrowserChangedCallback(string userSid, string defaultBrowserName, string defaultBrowserPath)
    {
        var details = new DefaultBrowserChangedDetails
        {
            UserSid = userSid,
            DefaultBrowserName = defaultBrowserName,
            DefaultBrowserPath = defaultBrowserPath,
        };
        DefaultBrowserChanged?.Invoke(details);
    }
    private void OnDefaultHttpAssocChangedCallback(string userSid, string defaultBrowserName, string defaultBrowserPath)
    {
        var details = new DefaultBrowserChangedDetails
        {
            UserSid = userSid,
            DefaultBrowserName = defaultBrowserName,
            DefaultBrowserPath = defaultBrowserPath,
        };
        DefaultBrowserChanged?.Invoke(details);
    }
    private void OnDefaultHttpsAssocChangedCallback(string userSid, string defaultBrowserName, string defaultBrowserPath)
    {
        var details = new DefaultBrowserChangedDetails
        {
            UserSid = userSid,
            DefaultBrowserName = defaultBrowserName,
            DefaultBrowserPath = defaultBrowserPath,
        };
        DefaultBrowserChanged?.Invoke(details);
    }
    /// <summary>
    /// Seeds the whole BFPSettings cache from the controller, which the setters rely on to decide
    /// whether to forward a change. It needs a resolved controller because of the ! accesses.
    /// </summary>
    private void GetBruteForceProtectionData()
    {
        _mwacController!.GetBFPSettings(out var numAttempts, out var attemptDurationSecs, out var blockDurationSecs, out var skipLocalTraffic );
        var triggerSettings = new BFPTriggerSettings
        {
            NumberOfAttempts = numAttempts,
            AttemptDurationSecs = attemptDurationSecs,
            BlockDurationSecs = blockDurationSecs,
            SkipLocalTraffic = skipLocalTraffic
        };
        // NOTE: Api is designed for rdp only, even though protocol type is specified.
        _mwacController!.GetBFPProtocolSettings(_BFPProtocolType.BfpProtocolRDP, out var enabled, out var currentPort, out var defaultPort);
        var protocolSettings = new BFPProtocolSettings
        {
            BFPProtocolType = _BFPProtocolType.BfpProtocolRDP,
            ProtocolEnabled = enabled,
            CurrentPort = currentPort,
            DefaultPort = defaultPort
        };
        BFPSettings.TriggerSettings = triggerSettings;
        BFPSettings.ProtocolSettings = protocolSettings;
        BFPSettings.IsBFPEnabled = _mwacController!.EnableBFP;
    }
    private static string RemoveScheme(string data)
    {
        string result = data;
        // Look for a scheme terminator (e.g., "http://") and remove it.
        int idx = result.IndexOf("://");
        if (idx != -1)
        {
            result = result[(idx + 3)..];
        }

        return result;
    }
    /// <summary>
    /// Reports Off unless the state is Enabled, so a stale status left from an earlier state is not
    /// trusted.
    /// </summary>
    private _MwacStatus GetProtectionStatus()
    {
        if (ProtectionState != _MwacState.MwacStateEnabled)
        {
            return _MwacStatus.MwacStatusOff;
        }

        return ProtectionStatus;
    }
}
