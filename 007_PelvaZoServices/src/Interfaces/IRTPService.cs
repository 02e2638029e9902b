/*
 * Declares a protection-service contract whose settable options mostly have a matching change
 * event, for example PUMHandling and PUMHandlingChanged, or AutoGameModeSwitching and
 * AutoGameModeSwitchingChanged. State, Status and TotalThreatsBlocked are read-only and report
 * changes through their own events. Exclusions and game-mode apps are both handled by string ID:
 * callers list the IDs, read one entry per ID, and add, remove or clear entries, with an event for
 * each kind of change. Prompts and detections come in a first form and a V2 form, and there is a
 * reply method for each.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

public interface IRTPService
{
    event Action<bool>? AutoCleanChanged;
    event Action<_RtpPupPumHandling>? PUMHandlingChanged;
    event Action<_RtpPupPumHandling>? PUPHandlingChanged;
    event Action<_WACIntegrationSetting>? WACIntegrationChanged;
    event Action<bool>? EnableShurikenChanged;
    event Action<RTPExclusionDetails>? ExclusionAdded;
    event Action<RTPExclusionDetails>? ExclusionRemoved;
    event Action<RTPExclusionDetails>? ExclusionUpdated;
    event Action? ExclusionsCleared;
    event Action<RTPActionPromptedDetails>? ActionPrompted;
    event Action<RTPActionPromptedDetailsV2>? ActionPromptedV2;
    event Action<_RTPState>? ProtectionStateChanged;
    event Action<_RTPStatus>? ProtectionStatusChanged;
    event Action<ulong>? TotalThreatsBlockedChanged;
    event Action<RTPThreatDetails>? ThreatDetected;
    event Action<RTPThreatDetailsV2>? ThreatDetectedV2;
    event Action<RTPThreatDetails>? ScriptCLIDetected;
    event Action? GameModeStarted;
    event Action? GameModeStopped;
    event Action<bool>? AutoGameModeSwitchingChanged;
    event Action<string>? GameModeAppAdded;
    event Action<string>? GameModeAppUpdated;
    event Action<string>? GameModeAppRemoved;
    event Action? GameModeAppsCleared;

    event Action<_RTPFeature, bool>? RtpFeatureEnabledChanged;
    /// <summary>
    /// GetExclusionList returns every exclusion's details in one list, while GetExclusionIDs
    /// followed by GetExclusion reads entries one ID at a time through out parameters.
    /// </summary>
    List<RTPExclusionDetails> GetExclusionList();
    _RTPState State { get; }
    _RTPStatus Status { get; }
    _RtpPupPumHandling PUMHandling { get; set; }
    _RtpPupPumHandling PUPHandling { get; set; }
    _WACIntegrationSetting WacIntegration { get; set; }
    bool WacIntegrationIsActive { get; }
    ulong TotalThreatsBlocked { get; }
    /// <summary>
    /// AutoClean has only a getter; it is changed through SetAutoClean, and AutoCleanChanged is the
    /// matching event.
    /// </summary>
    bool AutoClean { get; }
    bool EnableShuriken { get; set; }
    bool GameMode { get; }
    bool AutoGameModeSwitching { get; set; }
    bool IsProtectionEnabled { get; }
    bool AMSIProtection { get; set; }

    void SendReply(uint messageId, _RTPAction action);
    /// <summary>
    /// SendReplyV2 takes a 64-bit message ID plus threat type and event parameters, whereas
    /// SendReply takes only a 32-bit ID and the action.
    /// </summary>
    void SendReplyV2(ulong messageId, _RTPDetectedThreatType threatType, string eventParameters, _RTPAction action);
    string[] GetExclusionIDs();
    void GetExclusion(string id, out _RtpExclusionType type, out string path);
    void AddExclusion(_RtpExclusionType type, string path);
    void RemoveExclusion(string id);
    void ClearExclusions();
    void StartProtection();
    void StopProtection();

    string[] GetGameModeAppIDs();
    GameModeApp GetGameModeApp(string id);
    /// <summary>
    /// Unlike AddExclusion, which returns nothing, AddGameModeApp returns a string, and the
    /// game-mode app events each pass a single string.
    /// </summary>
    string AddGameModeApp(string appDisplayName, string fileName);
    void UpdateGameModeApp(string id, string appDisplayName, string fileName);
    void RemoveGameModeApp(string id);
    void ClearGameModeApps();

    void SetAutoClean(bool autoClean);
}
