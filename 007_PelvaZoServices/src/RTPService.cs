/*
 * Wraps a real-time protection controller that arrives late, through a service-context event, and
 * exposes it to the UI as settable properties, commands and .NET events. Until
 * OnNewServiceContextCreated resolves the controller, every member falls back: setters do nothing,
 * lists are empty and getters return cached defaults. Settings and status are cached in private
 * fields that the private On... handlers refresh before re-raising the matching public event, so
 * reads stay cheap and agree with what listeners were told. Game-mode apps are cached by id on
 * first lookup, and every event subscriber can be detached in one pass through the unsubscription
 * service.
 */
using System.Runtime.InteropServices;
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services;

/// <summary>
///     Service that is responsible for the operability of Real-Time Protection.
/// </summary>
public partial class RTPService : IRTPService
{
    /// <summary>
    ///     For when RTP auto clean is changed.
    /// </summary>
    public event Action<bool>? AutoCleanChanged;

    /// <summary>
    ///     For when RTP PUM is changed
    /// </summary>
    public event Action<_RtpPupPumHandling>? PUMHandlingChanged;

    /// <summary>
    ///     For when RTP PUP is changed
    /// </summary>
    public event Action<_RtpPupPumHandling>? PUPHandlingChanged;

    /// <summary>
    ///     For when RTP WAC is changed
    /// </summary>
    public event Action<_WACIntegrationSetting>? WACIntegrationChanged;

    /// <summary>
    ///     For when RTP Shuriken is changed
    /// </summary>
    public event Action<bool>? EnableShurikenChanged;

    /// <summary>
    ///     For when RTP exclusion is added.
    /// </summary>
    public event Action<RTPExclusionDetails>? ExclusionAdded;

    /// <summary>
    ///     For when RTP exclusion is removed.
    /// </summary>
    public event Action<RTPExclusionDetails>? ExclusionRemoved;

    /// <summary>
    ///     For when RTP exclusion is updated.
    /// </summary>
    public event Action<RTPExclusionDetails>? ExclusionUpdated;

    /// <summary>
    ///     For when RTP exclusions are cleared.
    /// </summary>
    public event Action? ExclusionsCleared;

    /// <summary>
    ///     For when RTP blocks an action and it ambiguous if the action should be allowed or not.
    /// </summary>
    public event Action<RTPActionPromptedDetails>? ActionPrompted;

    /// <summary>
    ///     For when RTP blocks an action and it ambiguous if the action should be allowed or not.<br/>
    ///     This event includes additional details.
    /// </summary>
    public event Action<RTPActionPromptedDetailsV2>? ActionPromptedV2;

    /// <summary>
    ///     For when RTP changes state.
    /// </summary>
    public event Action<_RTPState>? ProtectionStateChanged;

    /// <summary>
    ///     For when RTP status changes.
    /// </summary>
    public event Action<_RTPStatus>? ProtectionStatusChanged;

    /// <summary>
    ///     For when RTP threat count changes.
    /// </summary>
    public event Action<ulong>? TotalThreatsBlockedChanged;

    /// <summary>
    ///     For when RTP detects a threat.
    /// </summary>
    public event Action<RTPThreatDetails>? ThreatDetected;

    /// <summary>
    ///     For when RTP detects a threat.<br/>
    ///     This event includes additional details.
    /// </summary>
    public event Action<RTPThreatDetailsV2>? ThreatDetectedV2;

    /// <summary>
    ///     For when RTP detects a script that was run through CLI
    /// </summary>
    public event Action<RTPThreatDetails>? ScriptCLIDetected;

    /// <summary>
    /// For when game mode is started
    /// </summary>
    public event Action? GameModeStarted;

    /// <summary>
    /// For when game mode is stopped
    /// </summary>
    public event Action? GameModeStopped;

    /// <summary>
    /// For when auto game mode switchig setting is changed
    /// </summary>
    public event Action<bool>? AutoGameModeSwitchingChanged;

    /// <summary>
    /// For when an app is added to the allow list
    /// </summary>
    public event Action<string>? GameModeAppAdded;

    /// <summary>
    /// For when an app is edited in the allow list
    /// </summary>
    public event Action<string>? GameModeAppUpdated;

    /// <summary>
    /// For when an app is removed from the allow list
    /// </summary>
    public event Action<string>? GameModeAppRemoved;

    /// <summary>
    /// For when all apps are removed from the allow list
    /// </summary>
    public event Action ?GameModeAppsCleared;

    /// <summary>
    /// For when an RTP feature is enabled or disabled.
    /// </summary>
    public event Action<_RTPFeature, bool>? RtpFeatureEnabledChanged;

    /// <summary>
    /// Stays null until a context for the RTP controller is resolved, and every member null-checks
    /// it, so code here must keep working before that point and after a failed resolve.
    /// </summary>
    private IRTPControllerX? _rtpController;
    private readonly ILogger _logger;
    /// <summary>
    /// Written by the state and status callbacks, or forced to the error values by SetErrorStates;
    /// GetProtectionStatus combines the two.
    /// </summary>
    private _RTPState _state;
    private _RTPStatus _status;
    /// <summary>
    /// These cached settings are refreshed mainly by OnConfigOptionChanged; only the PUM setter
    /// also writes its field directly.
    /// </summary>
    private _RtpPupPumHandling _pumHandling;
    private _RtpPupPumHandling _pupHandling;
    private _WACIntegrationSetting _wacIntegration;
    private readonly IOSFacilities _osFacilities;
    /// <summary>
    /// Changes only through OnThreatCountChanged, which passes on the controller's running total
    /// rather than adding to a local count.
    /// </summary>
    private ulong _totalThreatsBlocked;
    private bool _autoClean;
    private bool _enableShuriken;
    private bool _gameMode;
    private bool _autoGameModeSwitching;
    private readonly IValreTec _valreTec;
    /// <summary>
    /// Cache keyed by app id: GetGameModeApp fills it lazily, update notifications overwrite an
    /// entry and remove notifications drop it.
    /// </summary>
    private readonly Dictionary<string, GameModeApp> _gameModeApps = [];

    /// <summary>
    /// Initializes a new instance of the <see cref="RTPService"/> class.
    /// </summary>
    public RTPService(IValreTec valreTec, IOSFacilities osFacilities, ILoggerFactory loggerFactory, IUnsubscriptionService unsubscriptionService )
    {
        // The controller only ever arrives through this event, so the subscription must be in
        // place before any context is created, or the service stays in its default,
        // controller-less state.
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
        _osFacilities = osFacilities;
        _logger = loggerFactory.CreateLogger<RTPService>();
        _valreTec = valreTec;

        // The service name is the key under which UnsubscribeViewModels is registered; the
        // unsubscription service calls it later to detach every event subscriber at once.
        unsubscriptionService.RegisterForUnsubscription(nameof(RTPService), UnsubscribeViewModels);

        //init when new service context created
    }

    /// <inheritdoc />
    public _RTPState State => _state;

    /// <inheritdoc />
    public _RTPStatus Status => _status;

    /// <inheritdoc />
    public _RtpPupPumHandling PUMHandling
    {
        get => _pumHandling;
        set
        {
            // Writes only when a controller exists and the value really differs, which skips
            // redundant writes to the controller. The cache is updated at once, but
            // PUMHandlingChanged fires only when the controller reports the change.
            if (_rtpController is not null && _rtpController.PUMHandling != value)
            {
                _rtpController.PUMHandling = value;
                _pumHandling = value;
            }
        }
    }

    /// <inheritdoc />
    public _RtpPupPumHandling PUPHandling
    {
        get => _pupHandling;
        set
        {
            // Only the controller is written here, so the getter keeps its old value until
            // OnConfigOptionChanged receives PUP_HANDLING and refreshes _pupHandling.
            if (_rtpController is not null && _rtpController.PUPHandling != value)
            {
                _rtpController.PUPHandling = value;
            }
        }
    }

    /// <inheritdoc />
    public _WACIntegrationSetting WacIntegration
    {
        get => _wacIntegration;
        set
        {
            // As with PUP handling, _wacIntegration and its event change only when
            // OnConfigOptionChanged receives WAC_INTEGRATION.
            if (_rtpController is not null && _rtpController.WACIntegrationSetting != value)
            {
                _rtpController.WACIntegrationSetting = value;
            }
        }
    }

    /// <inheritdoc />
    public bool WacIntegrationIsActive => _rtpController?.GetWacIntegrationActive() ?? false;

    /// <inheritdoc />
    public ulong TotalThreatsBlocked => _totalThreatsBlocked;

    /// <inheritdoc />
    public bool AutoClean
    {
        get => _autoClean;
        private set
        {
            // Private, so writes come through SetAutoClean. The cache is re-read from the
            // controller after the write, so it holds what the controller kept rather than the
            // requested value.
            if (_rtpController is not null && _rtpController.AutoClean != value)
            {
                _rtpController.AutoClean = value;
                _autoClean = _rtpController.AutoClean;
            }
        }
    }

    /// <inheritdoc />
    public bool EnableShuriken
    {
        get => _enableShuriken;
        set
        {
            // _enableShuriken is refreshed only by OnEnableShurikenOptionChanged once the
            // controller confirms the change.
            if (_rtpController is not null && _rtpController.EnableShuriken != value)
            {
                _rtpController.EnableShuriken = value;
            }
        }
    }

    /// <inheritdoc />
    public bool GameMode => _gameMode;

    /// <inheritdoc />
    public bool AutoGameModeSwitching
    {
        get => _autoGameModeSwitching;
        set
        {
            // The cache and AutoGameModeSwitchingChanged follow later, through
            // OnAutoGameModeSwitchingChanged.
            if (_rtpController is not null && _rtpController.AutoGameModeSwitching != value)
            {
                _rtpController.AutoGameModeSwitching = value;
            }
        }
    }

    /// <inheritdoc />
    public bool AMSIProtection
    {
        // Reports true only when both the AMSI feature and event subscription are on. With no
        // controller, or with just one of them on, it reports false.
        get => _rtpController is not null &&
               _rtpController.get_RTPFeatureEnabled(_RTPFeature.RTP_AMSIProtection) &&
               _rtpController.get_RTPFeatureEnabled(_RTPFeature.RTP_EventSubscription);

        // Both features are switched to the same value so that the getter's two-feature check can
        // read back what was set; without a controller, nothing happens.
        set
        {
            if (_rtpController is not null)
            {
                _rtpController.set_RTPFeatureEnabled(_RTPFeature.RTP_AMSIProtection, value);
                _rtpController.set_RTPFeatureEnabled(_RTPFeature.RTP_EventSubscription, value);
            }
        }
    }

    /// <inheritdoc />
    public bool IsProtectionEnabled => GetProtectionStatus() switch
    {
        _RTPStatus.RTPSTATUS_DISABLED => !_valreTec.DelayedStart,
        _RTPStatus.RTPSTATUS_ONDEMANDONLY or _RTPStatus.RTPSTATUS_ENABLED => true,
        _ => false,
    };

    /// <inheritdoc />
    public void SendReply(uint messageId, _RTPAction action)
    {
        // messageId is the one delivered in ActionPrompted. With no controller the reply is
        // dropped silently.
        _rtpController?.SendReply(messageId, action);
    }

    /// <inheritdoc />
    public void SendReplyV2(ulong messageId, _RTPDetectedThreatType threatType, string eventParameters, _RTPAction action)
    {
        // Takes back the message id, threat type and event parameters that ActionPromptedV2
        // delivered.
        _rtpController?.SendReplyV2(messageId, threatType, eventParameters, action);
    }

    /// <inheritdoc />
    public List<RTPExclusionDetails> GetExclusionList()
    {
        // Builds the list with one controller lookup per id, so the cost grows with the number of
        // exclusions; no ids gives a new empty list.
        string[] exclusionIDs = GetExclusionIDs();

        if (exclusionIDs is null || exclusionIDs.Length == 0)
        {
            return [];
        }

        return
        [
            .. exclusionIDs.Select(id =>
            {
                // If the controller leaves the outputs untouched, the entry keeps the defaults
                // from GetExclusion: an invalid type and an empty path.
                GetExclusion(id, out var type, out var path);
                return new RTPExclusionDetails { ID = id, ExclusionType = type, Path = path };
            }),
        ];
    }

    /// <inheritdoc />
    public string[] GetExclusionIDs()
    {
        return _rtpController?.GetExclusionIDs() ?? [];
    }

    /// <inheritdoc />
    public void GetExclusion(string id, out _RtpExclusionType type, out string path)
    {
        // Defaults are set first so the out parameters are always assigned, even when no
        // controller exists and the ref call is skipped.
        type = _RtpExclusionType.RTP_EXCLUSION_INVALID;
        path = string.Empty;

        _rtpController?.GetExclusion(id, ref type, ref path);
    }

    /// <inheritdoc />
    public void AddExclusion(_RtpExclusionType type, string path)
    {
        try
        {
            // Any COMException is logged as a duplicate path and swallowed, so callers get no
            // error. Other exception types propagate. A successful add is reported through
            // ExclusionAdded, not through a return value.
            _rtpController?.AddExclusion(type, path);
        }
        catch (COMException ex)
        {
            _logger.Warning(ex, "Exclusion with the same path already exists in RTPController");
        }
    }

    /// <inheritdoc />
    public void RemoveExclusion(string id)
    {
        try
        {
            // COMExceptions are logged and swallowed; a removal that succeeds is announced through
            // ExclusionRemoved.
            _rtpController?.RemoveExclusion(id);
        }
        catch (COMException ex)
        {
            _logger.Warning(ex, $"Failed to remove RTP exclusion {id}.");
        }
    }

    /// <inheritdoc />
    public void ClearExclusions()
    {
        try
        {
            // A clear that succeeds is announced through ExclusionsCleared from
            // OnExclusionNotification.
            _rtpController?.ClearExclusions();
        }
        catch (COMException ex)
        {
            _logger.Warning(ex, "Failed to clear RTP exclusions.");
        }
    }

    /// <inheritdoc />
    public void StartProtection()
    {
        // Unlike StopProtection, this runs no elevation check and always calls the controller
        // directly.
        _rtpController?.StartProtection();
    }

    /// <inheritdoc />
    public void StopProtection()
    {
        // A thread that is not elevated hands the work to the assistant helper with the
        // --DisableRtp argument and returns without touching the controller. Either way, the new
        // state reaches listeners through OnStateChangedCallback.
        if (!_osFacilities.IsThreadElevated())
        {
            _osFacilities.RunDraberiaAssistant("--DisableRtp");
            return;
        }

        _rtpController?.StopProtection();
    }

    /// <inheritdoc />
    public string[] GetGameModeAppIDs()
    {
        // An absent controller gives an empty array, never null.
        return _rtpController?.GetGameModeAppIDs() ?? [];
    }

    /// <inheritdoc />
    public GameModeApp? GetGameModeApp(string id)
    {
        // With no controller the result is null. A cached id is returned directly. Otherwise the
        // app is fetched from the controller, stored by LoadGameModeApp and read back, so a second
        // call for the same id makes no controller call.
        if (_rtpController == null)
        {
            return null;
        }

        //return cached app
        if (_gameModeApps.TryGetValue(id, out var app))
        {
            return app;
        }

        //app not cached, so get it from RTPController
        _rtpController.GetGameModeApp(id, out var appDisplayName, out var appFileName);
        // Whatever the controller returned is cached, even when the name and file are empty, so
        // later lookups reuse it until an update or remove notification arrives.
        LoadGameModeApp(id, appDisplayName, appFileName);

        //try again to get the app from cache
         _gameModeApps.TryGetValue(id, out app);
        return app;

    }

    /// <inheritdoc />
    public string AddGameModeApp(string appDisplayName, string fileName)
    {
        if (_rtpController == null)
        {
            return string.Empty;
        }

        // The new id comes from the controller's out parameter and is returned; with no controller
        // the result is an empty string. The cache is not filled here.
        _rtpController.AddGameModeApp(appDisplayName, fileName, out var id);
        return id;
    }

    /// <inheritdoc />
    public void UpdateGameModeApp(string id, string appDisplayName, string fileName)
    {
        // The cache entry is refreshed when OnGameModeAppUpdated fires, not here.
        _rtpController?.UpdateGameModeApp(id, appDisplayName, fileName);
    }

    /// <inheritdoc />
    public void RemoveGameModeApp(string id)
    {
        _rtpController?.RemoveGameModeApp(id);
    }

    /// <inheritdoc />
    public void ClearGameModeApps()
    {
        // Listeners are told through GameModeAppsCleared once the controller reports the clear.
        _rtpController?.ClearGameModeApps();
    }

    /// <inheritdoc />
    public void SetAutoClean(bool autoClean)
    {
        // AutoCleanChanged is raised even when the setter skipped the write (no controller or same
        // value), so listeners always get the cached value read back from the controller. For
        // example, asking for true with no controller raises false if the cache held false.
        AutoClean = autoClean;
        AutoCleanChanged?.Invoke(AutoClean);
    }

    /// <summary>
    /// Each call hands the helper the current delegate and a remover lambda for one event. Any new
    /// public event needs a matching line here, or its subscribers survive the unsubscription.
    /// </summary>
    private void UnsubscribeViewModels()
    {
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(AutoCleanChanged, del => AutoCleanChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PUMHandlingChanged, del => PUMHandlingChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PUPHandlingChanged, del => PUPHandlingChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(WACIntegrationChanged, del => WACIntegrationChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EnableShurikenChanged, del => EnableShurikenChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionAdded, del => ExclusionAdded -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionRemoved, del => ExclusionRemoved -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionUpdated, del => ExclusionUpdated -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionsCleared, del => ExclusionsCleared -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ActionPrompted, del => ActionPrompted -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ActionPromptedV2, del => ActionPromptedV2 -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectionStateChanged, del => ProtectionStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectionStatusChanged, del => ProtectionStatusChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(TotalThreatsBlockedChanged, del => TotalThreatsBlockedChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ThreatDetected, del => ThreatDetected -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ThreatDetectedV2, del => ThreatDetectedV2 -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScriptCLIDetected, del => ScriptCLIDetected -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GameModeStarted, del => GameModeStarted -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GameModeStopped, del => GameModeStopped -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(AutoGameModeSwitchingChanged, del => AutoGameModeSwitchingChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GameModeAppAdded, del => GameModeAppAdded -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GameModeAppUpdated, del => GameModeAppUpdated -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GameModeAppRemoved, del => GameModeAppRemoved -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GameModeAppsCleared, del => GameModeAppsCleared -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(RtpFeatureEnabledChanged, del => RtpFeatureEnabledChanged -= del);
    }

    private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
    {
        // Contexts for other controllers are ignored, so only the RTP controller's context can set
        // or reset _rtpController.
        if (controllerId != _ControllerId.PRODUCT_WRAPPER_RTP_CONTROLLER)
        {
            return;
        }
        // A null context only forces the error states; _rtpController keeps whatever it held
        // before, which is null on the first attempt.
        if (resolverContext is null)
        {
            SetErrorStates();
            _logger.Warning("Could not resolve RTPController, setting Error states.");
            return;
        }

        // The controller must be assigned before Init runs.
        _rtpController = resolverContext.Resolve<IRTPControllerX>();
        Init();
        _logger.Info("RTPService initialized.");
    }

    /// <summary>
    /// No ProtectionStateChanged or ProtectionStatusChanged is raised here, so listeners see the
    /// error only by reading State or Status. GetProtectionStatus then gives UNKNOWN, because the
    /// state is not running.
    /// </summary>
    private void SetErrorStates()
    {
        _state = _RTPState.RTPSTATE_ERROR;
        _status = _RTPStatus.RTPSTATUS_ERROR;
    }

    /// <summary>
    /// The boxed value must match the type each branch casts to, or the unboxing throws
    /// InvalidCastException. Options not listed are ignored.
    /// </summary>
    private void OnConfigOptionChanged(_RTPConfigOptions option, object value)
    {
        switch (option)
        {
            case _RTPConfigOptions.RTP_AUTO_CLEAN:
                // Auto-clean arrives as a boxed short: 0 gives false, and any other value, such as
                // -1 or 1, gives true.
                bool newAutoCleanValue = (short)value != 0;
                _autoClean = newAutoCleanValue;
                AutoCleanChanged?.Invoke(newAutoCleanValue);
                break;
            case _RTPConfigOptions.PROTECTION_MODULES:
                // Each branch updates the cache before raising its event, so a handler that reads
                // the property gets the new value.
                var newPmValue = (_RtpPupPumHandling)value;
                _pumHandling = newPmValue;
                PUMHandlingChanged?.Invoke(newPmValue);
                break;
            case _RTPConfigOptions.PUP_HANDLING:
                _RtpPupPumHandling newPupValue = (_RtpPupPumHandling)value;
                _pupHandling = newPupValue;
                PUPHandlingChanged?.Invoke(newPupValue);
                break;
            case _RTPConfigOptions.WAC_INTEGRATION:
                _WACIntegrationSetting newWacValue = (_WACIntegrationSetting)value;
                _wacIntegration = newWacValue;
                WACIntegrationChanged?.Invoke(newWacValue);
                break;
        }
    }

    /// <summary>
    /// Updates the cache, then notifies, matching the order of the other option handlers.
    /// </summary>
    private void OnEnableShurikenOptionChanged(bool newValue)
    {
        _enableShuriken = newValue;
        EnableShurikenChanged?.Invoke(newValue);
    }

    /// <summary>
    /// The three per-item events each get a new details object built from the notification. A clear
    /// carries no details, and event types not listed are ignored.
    /// </summary>
    private void OnExclusionNotification(_RtpExclusionEventType eventType, string id, _RtpExclusionType type, string path)
    {
        switch (eventType)
        {
            case _RtpExclusionEventType.RTP_EVENT_EXCLUSION_ADDED:
                RTPExclusionDetails addedExclusion = new RTPExclusionDetails { ID = id, ExclusionType = type, Path = path };
                ExclusionAdded?.Invoke(addedExclusion);
                break;
            case _RtpExclusionEventType.RTP_EVENT_EXCLUSION_REMOVED:
                RTPExclusionDetails removedExclusion = new RTPExclusionDetails { ID = id, ExclusionType = type, Path = path };
                ExclusionRemoved?.Invoke(removedExclusion);
                break;
            case _RtpExclusionEventType.RTP_EVENT_EXCLUSION_UPDATED:
                RTPExclusionDetails updatedExclusion = new RTPExclusionDetails { ID = id, ExclusionType = type, Path = path };
                ExclusionUpdated?.Invoke(updatedExclusion);
                break;
            case _RtpExclusionEventType.RTP_EVENT_EXCLUSIONS_CLEARED:
                ExclusionsCleared?.Invoke();
                break;
        }
    }

    /// <summary>
    /// MessageId is the key that SendReply needs to answer this prompt.
    /// </summary>
    private void OnPromptForActionCallback(uint messageId, int threatId, string threatName, int ruleId, string objectName)
    {
        var args = new RTPActionPromptedDetails
        {
            MessageId = messageId,
            ThreatId = threatId,
            ThreatName = threatName,
            RuleId = ruleId,
            ObjectName = objectName
        };

        ActionPrompted?.Invoke(args);
    }

    /// <summary>
    /// Adds the threat type, prompt options and event parameters; the id, type and parameters are
    /// passed back to SendReplyV2.
    /// </summary>
    private void OnPromptForActionCallbackV2(
        ulong messageId,
        int threatId,
        string threatName,
        int ruleId,
        string objectName,
        _RTPDetectedThreatType threatType,
        _RTPPromptOptions promptOptions,
        string eventParameters)
    {
        var args = new RTPActionPromptedDetailsV2
        {
            MessageId = messageId,
            ThreatId = threatId,
            ThreatName = threatName,
            RuleId = ruleId,
            ObjectName = objectName,
            ThreatType = threatType,
            PromptOptions = promptOptions,
            EventParameters = eventParameters,
        };

        ActionPromptedV2?.Invoke(args);
    }

    /// <summary>
    /// The new state is cached before driver block is checked and before listeners run, so a
    /// handler reading State sees the new value.
    /// </summary>
    private void OnStateChangedCallback(_RTPState rtpState)
    {
        _state = rtpState;
        EnableDriverBlock();
        ProtectionStateChanged?.Invoke(rtpState);
    }

    /// <summary>
    /// Like the state callback, every status change re-checks driver block before listeners are
    /// told.
    /// </summary>
    private void OnStatusChangedCallback(_RTPStatus rtpStatus)
    {
        _status = rtpStatus;
        EnableDriverBlock();
        ProtectionStatusChanged?.Invoke(rtpStatus);
    }

    /// <summary>
    /// Stores the controller's total as given; it is not added to the previous value.
    /// </summary>
    private void OnThreatCountChanged(ulong totalThreatsBlocked)
    {
        _totalThreatsBlocked = totalThreatsBlocked;
        TotalThreatsBlockedChanged?.Invoke(totalThreatsBlocked);
    }

    /// <summary>
    /// This callback feeds the basic ThreatDetected event; OnThreatDetectedCallbackV3 feeds
    /// ThreatDetectedV2.
    /// </summary>
    private void OnThreatDetectedCallbackV2(
        string detectionId,
        int threatId,
        string threatName,
        int ruleId,
        string objectName)
    {
        var args = new RTPThreatDetails
        {
            DetectionId = detectionId,
            ThreatId = threatId,
            ThreatName = threatName,
            RuleId = ruleId,
            ObjectName = objectName
        };

        ThreatDetected?.Invoke(args);
    }

    /// <summary>
    /// Carries the threat type and event parameters in addition to the basic detection fields.
    /// </summary>
    private void OnThreatDetectedCallbackV3(
        string detectionId,
        int threatId,
        string threatName,
        int ruleId,
        string objectName,
        _RTPDetectedThreatType threatType,
        string eventParameters)
    {
        var args = new RTPThreatDetailsV2
        {
            DetectionId = detectionId,
            ThreatId = threatId,
            ThreatName = threatName,
            RuleId = ruleId,
            ObjectName = objectName,
            ThreatType = threatType,
            EventParameters = eventParameters,
        };

        ThreatDetectedV2?.Invoke(args);
    }

    /// <summary>
    /// Reuses the basic threat details type but raises its own event, so subscribers can tell
    /// script detections from other threats.
    /// </summary>
    private void OnScriptCLIDetectedCallback(string detectionId, int threatId, string threatName, int ruleId, string objectName)
    {
        var args = new RTPThreatDetails
        {
            DetectionId = detectionId,
            ThreatId = threatId,
            ThreatName = threatName,
            RuleId = ruleId,
            ObjectName = objectName
        };

        ScriptCLIDetected?.Invoke(args);
    }

    /// <summary>
    /// The flag is set before the event, so handlers reading GameMode see true.
    /// </summary>
    private void OnGameModeEntered()
    {
        _gameMode = true;
        GameModeStarted?.Invoke();
    }

    private void OnGameModeExited()
    {
        _gameMode = false;
        GameModeStopped?.Invoke();
    }

    private void OnAutoGameModeSwitchingChanged(bool newValue)
    {
        _autoGameModeSwitching = newValue;
        AutoGameModeSwitchingChanged?.Invoke(newValue);
    }

    /// <summary>
    /// Only the id is passed on and nothing is cached; the display name and path are fetched once
    /// GetGameModeApp asks for them.
    /// </summary>
    private void OnGameModeAppAdded(string id, string appDisplayName, string appFilePath)
    {
        GameModeAppAdded?.Invoke(id);
    }

    /// <summary>
    /// The event fires before the cache is refreshed, so a handler that calls GetGameModeApp inside
    /// it gets the previous entry if one was cached.
    /// </summary>
    private void OnGameModeAppUpdated(string id, string appDisplayName, string appFilePath)
    {
        GameModeAppUpdated?.Invoke(id);
        LoadGameModeApp(id, appDisplayName, appFilePath);
    }

    /// <summary>
    /// The entry is removed after the event, so handlers can still look up the app's details while
    /// handling the removal.
    /// </summary>
    private void OnGameModeAppRemoved(string id, string appDisplayName, string appFilePath)
    {
        GameModeAppRemoved?.Invoke(id);
        _gameModeApps.Remove(id);
    }

    private void OnGameModeAppsCleared()
    {
        GameModeAppsCleared?.Invoke();
    }

    /// <summary>
    /// A straight relay with no cached copy; AMSIProtection and EnableDriverBlock query the
    /// controller directly instead.
    /// </summary>
    private void OnRtpFeatureEnabledChanged(_RTPFeature feature, bool enable)
    {
        RtpFeatureEnabledChanged?.Invoke(feature, enable);
    }

    //Load data from GameModeApp object and cache.
    private void LoadGameModeApp(string id, string appName, string appFileName)
    {
        // The indexer assignment overwrites an existing id rather than throwing, which lets update
        // notifications reuse this method.
        var app = new GameModeApp { Id = id, DisplayName = appName, FileName = appFileName };
        _gameModeApps[id] = app; //update cache
    }

    /// <summary>
    /// A state other than running overrides the status. For example, a state of ERROR with a status
    /// of ENABLED gives UNKNOWN, so IsProtectionEnabled is false. A running state with DISABLED
    /// status counts as enabled only when DelayedStart is false.
    /// </summary>
    private _RTPStatus GetProtectionStatus()
    {
        if (State != _RTPState.RTPSTATE_RUNNING)
        {
            return _RTPStatus.RTPSTATUS_UNKNOWN;
        }

        return Status;
    }
    /// <inheritdoc />
    public void EnableDriverBlock()
    {
        // Reads the feature first and sets it only when it is off, so calling this on every state
        // or status change is harmless. A COMException is logged and swallowed, so the state and
        // status events still fire.
        try
        {
            if (_rtpController is not null &&
                !_rtpController.get_RTPFeatureEnabled(_RTPFeature.RTP_DriverBlock))
            {
                _rtpController.set_RTPFeatureEnabled(_RTPFeature.RTP_DriverBlock, true);
            }
        }
        catch (COMException ex)
        {
            _logger.Warning(ex, "Failed to turn on RTP Feature Driver Block.");
        }
    }


}
