/*
 * Declares aggregate interfaces, so that one reference can both call a protection-service
 * controller and subscribe with C# += to every event of its connection points.
 * IValreTecControllerX is the entry point: its get-only properties hand out the scan, SP, VPN,
 * RTP, MWAC, ARW and AE controllers, and a caller walks down from there to the controller it
 * needs. The X interfaces hold no state. An implementing object must satisfy every inherited
 * member, and a member name declared in two bases needs a cast to the base before use. The
 * exclusion, game-mode-app and protected-app lists share one shape: add, read one entry by string
 * id, list the ids, remove, clear.
 */
namespace PelvaZo.Services.Interfaces.Controllers
{
    using System;
    using System.Runtime.InteropServices;
    using Draberia.Protection.Interop;

    // The controller interfaces the services reach by their X names: each is the newest version of
    // its family with the event interfaces of its connection points, and declares the members the
    // services call that no version declares. Families with no declared version (RTP, MWAC, AE,
    // ARW, SP, VPN, Cloud, Telemetry) are written here from their callers.

    public interface IValreTecControllerX : IValreTecControllerV14, _IValreTecControllerEvents_Event, _IValreTecControllerEventsV2_Event,
        _IValreTecControllerEventsV3_Event, _IValreTecControllerEventsV4_Event
    {
        /// <summary>
        /// Get-only, like the six properties below, so this interface cannot swap a controller,
        /// only read the one the implementer returns. Each property's type is an aggregate X
        /// interface, so the result is ready for both calls and event subscriptions.
        /// </summary>
        IScanControllerX ScanController { get; }
        ISPControllerX SPController { get; }
        IVPNControllerX VPNController { get; }
        IRTPControllerX RTPController { get; }
        IMWACControllerX MWACController { get; }
        IArwControllerX ArwController { get; }
        IAEControllerX AeController { get; }
    }

    /// <summary>
    /// Inherits fourteen event interfaces. Subscribing to any of their events through an
    /// IScanControllerX reference needs no cast, unless two bases declare an event of the same
    /// name, which C# then reports as ambiguous.
    /// </summary>
    public interface IScanControllerX : IScanControllerV28, _IScanControllerEvents_Event, _IScanControllerEventsV2_Event,
        _IScanControllerEventsV3_Event, _IScanControllerEventsV4_Event, _IScanControllerEventsV5_Event, _IScanControllerEventsV6_Event,
        _IScanControllerEventsV7_Event, _IScanControllerEventsV8_Event, _IScanControllerEventsV9_Event, _IScanControllerEventsV10_Event,
        _IScanControllerEventsV11_Event, _IScanControllerEventsV12_Event, _IScanControllerEventsV13_Event, _IScanControllerEventsV14_Event
    {
        scanner CreateScanner();
        scanner GetLastActiveScanner();
        ScanParameters CreateScanParameters(_ScanType scanType);
        /// <summary>
        /// _ScanPriority names two values: ScanPriorityMedium (0) and _ScanPriorityPrioritizeScans
        /// (1).
        /// </summary>
        _ScanPriority ScanPriority { get; set; }
        /// <summary>
        /// PupHandling and PumHandling share _PupPumHandling, whose aliases fold several spellings
        /// into three numbers. Assigning PUM_Remove or Block stores 2, the same value as
        /// _PupPumHandlingQuarantine.
        /// </summary>
        _PupPumHandling PupHandling { get; set; }
        _PupPumHandling PumHandling { get; set; }
        /// <summary>
        /// Returns no id. GetScanExclusion takes a string id and returns the type and path through
        /// out parameters, which the caller need not initialize before the call.
        /// </summary>
        void AddScanExclusion(_ScanExclusionType exclusionType, string path);
        void GetScanExclusion(string id, out _ScanExclusionType exclusionType, out string path);
        /// <summary>
        /// Writes the new schedule's id through the final out parameter, and that string is what
        /// the update and get methods below take first. recurrence and smartScanFlags are plain
        /// ints, and nothing in the signature limits their range.
        /// </summary>
        void AddScheduledScanV5(ScanParameters scanParameters, DateTime startTime, _ScheduleFrequency frequency, int recurrence,
            bool recoveryEnabled, bool checkForUpdates, bool checkLicenseState, int smartScanFlags, out string id);
        /// <summary>
        /// Takes the same values as AddScheduledScanV5 except checkLicenseState, so an update
        /// cannot change that flag.
        /// </summary>
        void UpdateScheduledScanV5(string id, ScanParameters scanParameters, DateTime startTime, _ScheduleFrequency frequency,
            int recurrence, bool recoveryEnabled, bool checkForUpdates, int smartScanFlags);
        /// <summary>
        /// Returns the scan type but not the full ScanParameters, which GetScheduledScanParamsEx
        /// fetches for the same id. defaultScheduledScan has no counterpart in the add or update
        /// methods, so it can be read here but not set.
        /// </summary>
        void GetScheduledScanV6(string id, out _ScanType scanType, out DateTime startTime, out _ScheduleFrequency frequency,
            out int recurrence, out bool recoveryEnabled, out bool checkForUpdates, out int smartScanFlags, out bool defaultScheduledScan);
        void GetScheduledScanParamsEx(string id, out ScanParameters scanParameters);
    }

    public interface IScanParametersX : IScanParametersV11
    {
        /// <summary>
        /// Returns a _ScanType. Because of the enum's aliases, a result of 3 compares equal to
        /// ScanType_Full, ST_FULL and FULL_SCAN_TYPE alike.
        /// </summary>
        _ScanType GetTypeV2();
    }

    /// <summary>
    /// Adds no members of its own. It only joins ICleanControllerV18 with nine event interfaces, so
    /// one reference can both call and subscribe.
    /// </summary>
    public interface ICleanControllerX : ICleanControllerV18, _ICleanControllerEvents_Event, _ICleanControllerEventsV2_Event,
        _ICleanControllerEventsV3_Event, _ICleanControllerEventsV4_Event, _ICleanControllerEventsV5_Event, _ICleanControllerEventsV6_Event,
        _ICleanControllerEventsV7_Event, _ICleanControllerEventsV8_Event, _ICleanControllerEventsV9_Event
    {
    }

    public interface ILicenseControllerX : ILicenseControllerV20, _ILicenseControllerEvents_Event, _ILicenseControllerEventsV2_Event
    {
        /// <summary>
        /// Both links are get-only strings, and the interface fixes no format for either.
        /// </summary>
        string ManageAccountLink { get; }
        string ManageSubscriptionLink { get; }
    }

    public interface IPoliciesControllerX : IPoliciesControllerV9, _IPoliciesControllerEvents_Event, _IPoliciesControllerEventsV2_Event,
        _IPoliciesControllerEventsV3_Event
    {
        /// <summary>
        /// Read-only strings with no format given here, so any parsing is up to the caller.
        /// </summary>
        string AntiVirusPrograms { get; }
        string WifiAdapters { get; }
    }

    public interface IUpdateControllerX : IUpdateControllerV17, _IUpdateControllerEvents_Event, _IUpdateControllerEventsV2_Event
    {
        /// <summary>
        /// _CODATDatabaseMode names only CODATDatabaseMode_Deep (0). C# enums are not
        /// range-checked, so other numbers can still be assigned by casting.
        /// </summary>
        _CODATDatabaseMode CODATDatabaseMode { get; set; }
    }

    /// <summary>
    /// Built on ILogController, which has no version number, plus the log events and the log entry
    /// events.
    /// </summary>
    public interface ILogControllerX : ILogController, _ILogControllerEvents_Event, _ILogControllerEntryEvents_Event
    {
    }

    /// <summary>
    /// Has no base controller interface, so AllowDataCollection is its only callable member; the
    /// two cloud events are inherited. ITelemetryControllerX declares a property of the same name,
    /// but the two are separate members of separate interfaces.
    /// </summary>
    public interface ICloudControllerX : _ICloudControllerEvents_Event
    {
        bool AllowDataCollection { get; set; }
    }

    public interface ITelemetryControllerX : _ITelemetryControllerEvents_Event, _ITelemetryControllerEventsV2_Event, _ITelemetryControllerEventsV3_Event
    {
        bool AllowDataCollection { get; set; }
        string InstallerUUID { get; }
        /// <summary>
        /// streamId is a plain int and the record a plain string, and this interface checks
        /// neither.
        /// </summary>
        void SendTelemetryRecord(int streamId, string telemetryRecord);
        void SendUIEvent(string eventType, string objectName, string objectType, string objectId, string action, string timestamp);
        /// <summary>
        /// Returns void, so no count can come back through the call. The inherited
        /// _ITelemetryControllerEventsV2_Event carries DomainComputersCountResponse, the only
        /// member here named for a response. maxDomainCount is unsigned, so a negative cap cannot
        /// be passed.
        /// </summary>
        void RequestDomainComputersCountAsync(uint maxDomainCount);
    }

    /// <summary>
    /// Inherits nine event interfaces and no controller base, so every callable member of this
    /// interface is one of those declared below.
    /// </summary>
    public interface IRTPControllerX : _IRTPControllerEvents_Event, _IRTPControllerEventsV2_Event, _IRTPControllerEventsV3_Event,
        _IRTPControllerEventsV4_Event, _IRTPControllerEventsV5_Event, _IRTPControllerEventsV6_Event, _IRTPControllerEventsV7_Event,
        _IRTPControllerEventsV8_Event, _IRTPControllerEventsV9_Event
    {
        void StartProtection();
        void StopProtection();
        bool AutoClean { get; set; }
        bool EnableShuriken { get; set; }
        bool AutoGameModeSwitching { get; set; }
        /// <summary>
        /// Uses _RtpPupPumHandling, an enum separate from the scan controller's _PupPumHandling.
        /// Both number Ignore, Warn and Quarantine as 0, 1 and 2, but a value of one type needs a
        /// cast before it can be assigned to the other.
        /// </summary>
        _RtpPupPumHandling PUMHandling { get; set; }
        _RtpPupPumHandling PUPHandling { get; set; }
        _WACIntegrationSetting WACIntegrationSetting { get; set; }
        /// <summary>
        /// C# cannot declare a named indexed property, so the getter and setter appear as two
        /// methods that callers call directly. For example,
        /// get_RTPFeatureEnabled(_RTPFeature.RTP_DriverBlock) passes 3.
        /// </summary>
        bool get_RTPFeatureEnabled(_RTPFeature feature);
        void set_RTPFeatureEnabled(_RTPFeature feature, bool enable);
        bool GetWacIntegrationActive();
        void AddExclusion(_RtpExclusionType type, string path);
        /// <summary>
        /// Unlike the scan and ARW versions, this uses ref, so C# requires type and path to be
        /// assigned before the call; their incoming values are passed in as well.
        /// </summary>
        void GetExclusion(string id, ref _RtpExclusionType type, ref string path);
        void RemoveExclusion(string id);
        void ClearExclusions();
        string[] GetExclusionIDs();
        /// <summary>
        /// _RTPAction has no named members, so an action must be cast from an int. SendReplyV2
        /// widens the message id to ulong and adds a threat type and a parameter string.
        /// </summary>
        void SendReply(uint messageId, _RTPAction action);
        void SendReplyV2(ulong messageId, _RTPDetectedThreatType threatType, string eventParameters, _RTPAction action);
        /// <summary>
        /// Writes back the id that GetGameModeApp, UpdateGameModeApp and RemoveGameModeApp take.
        /// </summary>
        void AddGameModeApp(string appDisplayName, string appFilePath, out string id);
        void GetGameModeApp(string id, out string appDisplayName, out string appFilePath);
        void UpdateGameModeApp(string id, string appDisplayName, string appFilePath);
        void RemoveGameModeApp(string id);
        void ClearGameModeApps();
        string[] GetGameModeAppIDs();
    }

    public interface IMWACControllerX : _IMWACControllerEvents_Event, _IMWACControllerEventsV2_Event, _IMWACControllerEventsV3_Event,
        _IMWACControllerEventsV4_Event, _IMWACControllerEventsV5_Event, _IMWACControllerEventsV6_Event, _IMWACControllerEventsV7_Event,
        _IMWACControllerEventsV8_Event, _IMWACControllerEventsV9_Event, _IMWACControllerEventsV10_Event, _IMWACControllerEventsV11_Event,
        _IMWACControllerEventsV12_Event, _IMWACControllerEventsV13_Event
    {
        void StartProtection();
        void StopProtection();
        bool EnableBFP { get; set; }
        /// <summary>
        /// Takes the same four parameters, in the same order, that GetBFPSettings returns through
        /// out.
        /// </summary>
        void SetBFPSettings(int numAttempts, int attemptDurationSecs, int blockDurationSecs, bool skipLocalTraffic);
        /// <summary>
        /// _BFPProtocolType names only BfpProtocolRDP (0). GetBFPProtocolSettings also returns a
        /// defaultPort, which this setter has no parameter for.
        /// </summary>
        void SetBFPProtocolSettings(_BFPProtocolType protocolType, bool enabled, int port);
        void RestartBFP();
        void SetUserSid(string sid);
        void AddMwacExclusion(_MwacExclusionType type, string data);
        void UpdateMwacExclusion(string id, _MwacExclusionType type, string data);
        /// <summary>
        /// Reads the type and data of one exclusion by id. The ids come from GetMwacExclusionIDs.
        /// </summary>
        void GetMwacExclusionID(string id, out _MwacExclusionType type, out string data);
        void RemoveMwacExclusion(string id);
        void ClearMwacExclusions();
        string[] GetMwacExclusionIDs();
        void SendReply(uint messageId, _MWACAction action);
        /// <summary>
        /// _WebBrowserID has no named members, so the returned browserId can only be compared as a
        /// number. GetDefaultBrowserEx adds whether that browser is running.
        /// </summary>
        void GetDefaultBrowser(string userSid, out _WebBrowserID browserId, out string name, out string path);
        void GetDefaultBrowserEx(string userSid, out _WebBrowserID browserId, out string name, out string path, out bool isBrowserRunning);
        void IsBrowserInstalled(_WebBrowserID browserId, out bool isInstalled);
        void IsBgInstalled(string userSid, _WebBrowserID browserId, out bool isInstalled, out bool isEnabled);
        void IsDefaultBrowserBgSupported(string userSid, out bool isBgSupported);
        /// <summary>
        /// For the same _BGSettingsType, GetBgSettings yields one string and GetBgSettingsEx a
        /// string array, each with a detection count. The enum's four kinds are numbered 0 to 3.
        /// </summary>
        void GetBgSettings(_BGSettingsType settingsType, out string data, out int detectionCount);
        void GetBgSettingsEx(_BGSettingsType settingsType, out string[] data, out int detectionCount);
        void GetBFPSettings(out int numAttempts, out int attemptDurationSecs, out int blockDurationSecs, out bool skipLocalTraffic);
        void GetBFPProtocolSettings(_BFPProtocolType protocolType, out bool enabled, out int currentPort, out int defaultPort);
    }

    public interface IAEControllerX : _IAEControllerEvents_Event, _IAEControllerEventsV2_Event, _IAEControllerEventsV3_Event,
        _IAEControllerEventsV4_Event, _IAEControllerEventsV5_Event
    {
        void StartProtection();
        void StopProtection();
        /// <summary>
        /// AE exclusions are keyed by hash and path, not by a typed enum as in the RTP, ARW and
        /// MWAC controllers.
        /// </summary>
        void AddExclusion(string hash, string path);
        void GetExclusion(string id, ref string hash, ref string path);
        void RemoveExclusion(string id);
        void ClearExclusions();
        string[] GetExclusionIDs();
        void GetExploit(string id, out string hash, out string path);
        string[] GetExploitIDs();
        /// <summary>
        /// Returns no id. Of the members shown, only GetProtectedAppIDs yields the ids that
        /// ModProtectedApp and RemoveProtectedApp need.
        /// </summary>
        void AddProtectedApp(string appDisplayName, string fileName, _AeAppFamilyId family, bool shielded);
        void ModProtectedApp(string id, string appDisplayName, string fileName, _AeAppFamilyId family, bool shielded);
        /// <summary>
        /// Also reports hidden and userApp, which neither AddProtectedApp nor ModProtectedApp can
        /// set. All seven arguments are ref, so each must hold a value before the call.
        /// </summary>
        void GetProtectedApp(string id, ref string appDisplayName, ref string fileName, ref _AeAppFamilyId family, ref bool shielded,
            ref bool hidden, ref bool userApp);
        void RemoveProtectedApp(string id);
        void ClearProtectedApps();
        string[] GetProtectedAppIDs();
        /// <summary>
        /// Options are ints chosen by _AeOptionName, which numbers 19 names from 0
        /// (AEOption_RopTopLevel) to 18 (_AeOptionBlockMacOfficeThreats).
        /// </summary>
        int GetAeOption(_AeOptionName optionName);
        void SetAeOption(_AeOptionName optionName, int option);
        int GetAeOptionValidFamilies(_AeOptionName optionName);
        int[] GetAllAeOptions();
        void SetAllAeOptions(int[] options);
        int[] GetAllAeOptionValidFamilies();
        void SetAeDefaultOptions();
        void ProcessBrowserCacheFileList(string blockId, string cacheFileListFileName);
    }

    public interface IArwControllerX : _IArwControllerEvents_Event, _IArwControllerEventsV2_Event, _IArwControllerEventsV3_Event,
        _IArwControllerEventsV4_Event, _IArwControllerEventsV5_Event, _IArwControllerEventsV6_Event, _IArwControllerEventsV7_Event
    {
        void StartProtection();
        void StopProtection();
        /// <summary>
        /// Same add, get, list, remove and clear shape as the RTP exclusions, but GetExclusion uses
        /// out, so the caller need not initialize type and data.
        /// </summary>
        void AddExclusion(_ArwExclusionType type, string data);
        void GetExclusion(string id, out _ArwExclusionType type, out string data);
        void RemoveExclusion(string id);
        void ClearExclusions();
        string[] GetExclusionIDs();
    }

    public interface ISPControllerX : _ISPControllerEvents_Event, _ISPControllerEventsV2_Event, _ISPControllerEventsV3_Event, _ISPControllerEventsV4_Event
    {
        /// <summary>
        /// _SpStartMode numbers SpStartModeLazy 0, _SpStartEarly 1 and SpStartModeModel 2.
        /// </summary>
        _SpStartMode StartMode { get; set; }
        void StartProtection();
        void StopProtection();
    }

    public interface IVPNControllerX : _IVPNControllerEvents_Event, _IVPNControllerEventsV2_Event, _IVPNControllerEventsV3_Event
    {
        /// <summary>
        /// Read-only. _VPNConnectionState runs from 0 (Disconnected) to 5 (Rerouting).
        /// </summary>
        _VPNConnectionState ConnectionState { get; }
        /// <summary>
        /// _VPNBackendProvider has no named members, so the value read here can only be used as a
        /// number.
        /// </summary>
        _VPNBackendProvider BackendProvider { get; }
        bool IsMultihopAvailable { get; }
        bool IsRefreshAvailable { get; }
        /// <summary>The server regions as JSON (a ServerRegionList).</summary>
        string ServerRegionList { get; }
        /// <summary>The connection rules as JSON (a ConnectionRules object), as the rules-changed event carries them.</summary>
        string ConnectionRules { get; }
        /// <summary>The free bandwidth data as JSON, as the bandwidth-changed event carries it.</summary>
        string FreeBandwidth { get; }
        bool AllowIpv6 { get; set; }
        bool AllowLocalTraffic { get; set; }
        bool AutoConnect { get; set; }
        bool AutoConnectInsecureNetworks { get; set; }
        bool KillSwitch { get; set; }
        bool FirewallNotifications { get; set; }
        /// <summary>
        /// A plain string; the interface gives no special meaning to null or an empty string.
        /// </summary>
        string DNSServerOverride { get; set; }
        /// <summary>
        /// Kernel is 0 and WireGuardNT is 1. GetAvailableTunnelDrivers reports drivers as strings,
        /// not as this enum.
        /// </summary>
        _VPNDriverType VPNDriverType { get; set; }
        _VPNConnectionMode ConnectionMode { get; set; }
        void Connect();
        void Disconnect();
        /// <summary>Disconnects and reconnects after the seconds given.</summary>
        void Pause(uint seconds);
        /// <summary>
        /// Out parameters in exit-then-entry order, the same order SetSelectedServerRegion takes
        /// its arguments.
        /// </summary>
        void GetSelectedServerRegion(out string exitServer, out string entryServer);
        void SetSelectedServerRegion(string exitServer, string entryServer);
        void RefreshServerRegions();
        void RefreshBandwidth();
        /// <summary>
        /// _VPNIPAddressType numbers Public 0 and Private 1.
        /// </summary>
        string GetSystemIPAddress(_VPNIPAddressType ipAddressType);
        string[] GetAvailableTunnelDrivers();
        /// <summary>Takes and removes one rule as JSON (a ConnectionRule).</summary>
        void AddConnectionRule(string connectionRule);
        void RemoveConnectionRule(string connectionRule);
    }
}
