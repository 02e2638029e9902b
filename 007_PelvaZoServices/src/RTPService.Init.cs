/*
 * Loads the real-time protection settings into this service's fields, rebuilds its game mode app
 * list from the controller, subscribes its handlers to the controller's events, and finally calls
 * EnableDriverBlock. The fields and the app list are a snapshot taken at the time of the call, and
 * afterwards only the event handlers keep them current. The game mode app events are subscribed
 * only once the list holds the apps loaded here.
 */
namespace PelvaZo.Services;

public partial class RTPService
{
    /// <summary>
    /// Reads the settings and game mode apps of the new RTP controller and subscribes to its
    /// events.
    /// </summary>
    private void Init()
    {
        _autoClean = _rtpController.AutoClean;
        _enableShuriken = _rtpController.EnableShuriken;
        _autoGameModeSwitching = _rtpController.AutoGameModeSwitching;
        _pumHandling = _rtpController.PUMHandling;
        _pupHandling = _rtpController.PUPHandling;
        _wacIntegration = _rtpController.WACIntegrationSetting;

        // The list is emptied first, so a repeated call does not keep apps the controller no
        // longer reports.
        _gameModeApps.Clear();
        // A null ID list is treated as empty, so the loop runs zero times and the list stays
        // empty.
        foreach (var id in _rtpController.GetGameModeAppIDs() ?? [])
        {
            // Each ID is looked up on its own. The display name and file path come back through
            // out parameters and are passed to LoadGameModeApp.
            _rtpController.GetGameModeApp(id, out var appDisplayName, out var appFilePath);
            LoadGameModeApp(id, appDisplayName, appFilePath);
        }

        _rtpController.ConfigOptionChanged += OnConfigOptionChanged;
        _rtpController.EnableShurikenOptionChanged += OnEnableShurikenOptionChanged;
        _rtpController.ExclusionNotification += OnExclusionNotification;
        _rtpController.PromptForActionCallback += OnPromptForActionCallback;
        _rtpController.PromptForActionCallbackV2 += OnPromptForActionCallbackV2;
        _rtpController.StateChangedCallback += OnStateChangedCallback;
        _rtpController.StatusChangedCallback += OnStatusChangedCallback;
        _rtpController.ThreatCountChanged += OnThreatCountChanged;
        _rtpController.ThreatDetectedCallbackV2 += OnThreatDetectedCallbackV2;
        _rtpController.ThreatDetectedCallbackV3 += OnThreatDetectedCallbackV3;
        _rtpController.ScriptCLIDetectedCallback += OnScriptCLIDetectedCallback;
        _rtpController.GameModeEntered += OnGameModeEntered;
        _rtpController.GameModeExited += OnGameModeExited;
        _rtpController.AutoGameModeSwitchingChanged += OnAutoGameModeSwitchingChanged;
        _rtpController.GameModeAppAdded += OnGameModeAppAdded;
        _rtpController.GameModeAppUpdated += OnGameModeAppUpdated;
        _rtpController.GameModeAppRemoved += OnGameModeAppRemoved;
        _rtpController.GameModeAppsCleared += OnGameModeAppsCleared;
        _rtpController.RTPFeatureEnabledChanged += OnRtpFeatureEnabledChanged;

        EnableDriverBlock();
    }
}
