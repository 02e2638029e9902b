/*
 * Exposes the updater: version and database properties, auto-update, interval and beta-channel
 * switches, update checks, and events for each setting change and for each step of an update,
 * namely available, downloaded, applied, progress, phase and controller state. ShutdownUI is an
 * event that carries no data, and ReplaceUI takes a session ID.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;
public interface IUpdateService
{
    /// <summary>
    /// UpdateApplied and UpdateDownloaded share one signature: a string, the package type, a string
    /// and a bool.
    /// </summary>
    event Action<string, _UpdatePackageType, string, bool>? UpdateApplied;
    event Action<_UpdatePackageType, bool, string>? UpdateAvailable;
    event Action<string, _UpdatePackageType, string, bool>? UpdateDownloaded;
    /// <summary>
    /// Action type parameters have no names, so handlers must read the package type, the phase and
    /// the three ints by position as the raiser orders them.
    /// </summary>
    event Action<_UpdatePackageType, _UpdatePhase, int, int, int>? UpdateProgress;
    event Action<_UpdateControllerState>? ControllerState;
    event Action<_UpdatePhase>? UpdatePhaseChanged;
    event Action<bool>? IsInstallerUpdatePendingChanged;
    event Action<DateTime>? DbPublicationDateChanged;
    event Action<DateTime>? LastDbUpdateTimeStampChanged;
    event Action<string>? ControllersVersionChanged;
    event Action<string>? DbClsPkgVersionChanged;
    event Action<bool>? AutoUpdateDbClsChanged;
    event Action<bool>? AutoUpdateSdkCtlrChanged;
    event Action<uint>? UpdateCheckIntervalChanged;
    event Action<string>? DbVersionChanged;
    event Action<bool>? BetaChannelUpdatesChanged;
    event Action? ShutdownUI;

    _UpdatePhase UpdatePhase { get; }
    bool IsInstallerUpdatePending { get; }
    DateTime DbPublicationDate { get; }
    string ControllersVersion { get; }
    string DbClsPkgVersion { get; }
    string ProgramVersion { get; }
    string DbVersion { get; }

    bool IsComponentUpdateInProgress { get; }
    DateTime LastDbUpdateTimeStamp { get; }
    bool AutoUpdateDbCls { get; set; }
    bool AutoUpdateSdkCtlr { get; set; }
    uint UpdateCheckInterval { get; set; }
    bool BetaChannelUpdates { get; set; }

    bool HasCheckedForDbUpdate();
    /// <summary>
    /// Answers for one package type through three out parameters: whether an update is pending, its
    /// file path and its new version.
    /// </summary>
    void GetUpdateDetails(_UpdatePackageType updPkgType, out bool updatePending, out string filePath, out string newVersion);
    /// <summary>
    /// Takes one check flag for each of the installer, the SDK controllers and the DB and engine
    /// packages, plus autoApply, and returns a uint.
    /// </summary>
    uint Update(bool chkInstaller, bool chkSdkCtlr, bool chkDbClsEng, bool autoApply);
    void ReplaceUI(uint sessionId);
    void InstallNow();
    bool EnableOneTimeDeepScan();
}
