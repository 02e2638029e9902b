// Stand-ins for the protection service's other controllers (policies, update, log, cloud, telemetry, RTP, MWAC, AE, ARW, SP): settings and lists kept in memory; the premium layers start only as the licence allows.
using System.Net.NetworkInformation;
using System.Text.Json;
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

/// <summary>A policy set is reported back to every client by ConfigOptionChanged.</summary>
public class PoliciesControllerStandIn : ControllerBase
{
    private readonly Dictionary<string, string> _clientData = new();

    public PoliciesControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
        // An installed service holds the display language its installation set.
        Set("DisplayLanguage", "en-US");
    }

    protected override Type ComInterface => typeof(IPoliciesControllerStandIn);

    protected override void PropertySet(string name, object value)
    {
        if (Enum.TryParse<_PoliciesConfigOptions>("PoliciesConfigOptions_" + name, out var option))
        {
            Raise("ConfigOptionChanged", option, value);
        }
    }

    public bool CheckPassword(string password) => string.Equals(Get<string>("Password") ?? string.Empty, password ?? string.Empty, StringComparison.Ordinal);

    public void SaveClientData(string clientID, string clientData)
    {
        lock (Sync)
        {
            _clientData[clientID] = clientData;
        }

        Raise("ConfigOptionChanged", _PoliciesConfigOptions.PoliciesConfigOptions_ClientConfig, clientID);
    }

    public string LoadClientData(string clientID)
    {
        lock (Sync)
        {
            return _clientData.GetValueOrDefault(clientID, string.Empty);
        }
    }

    /// <summary>The machine's wireless adapters; their Wi-Fi profiles are not read here.</summary>
    public string WifiAdapters => JsonSerializer.Serialize(new
    {
        WifiAdapters = NetworkInterface.GetAllNetworkInterfaces()
            .Where(adapter => adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
            .Select(adapter => new { UUID = adapter.Id, ProfileName = adapter.Name, ConnectionState = adapter.OperationalStatus.ToString() }),
    });
}

public class UpdateControllerStandIn : ControllerBase
{
    public UpdateControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IUpdateControllerStandIn);

    private static readonly Dictionary<string, _UpdateConfigOptions> s_configOptions = new()
    {
        ["UpdateCheckInterval"] = _UpdateConfigOptions.UpdateConfigOptions_UpdateCheckInterval,
        ["AutoUpdateDbCls"] = _UpdateConfigOptions.UpdateConfigOptions_AutoUpdateDbCls,
        ["AutoUpdateSdkCtlr"] = _UpdateConfigOptions.UpdateConfigOptions_AutoUpdateSdkCtlr,
        ["BetaChannelUpdates"] = _UpdateConfigOptions.UpdateConfigOption_BetaChannelUpdates,
    };

    /// <summary>An update setting set is reported back to every client.</summary>
    protected override void PropertySet(string name, object value)
    {
        if (s_configOptions.TryGetValue(name, out var option))
        {
            Raise("ConfigurationChanged", option, value);
        }
    }

    /// <summary>
    /// A check for updates, answered from the controller's state: one asked while another runs is
    /// refused (status 1). Otherwise each package asked for reports its check and, as the maker's
    /// update server is not rebuilt, that no update is available; then the check completes, with
    /// nothing downloaded, applied or pending.
    /// </summary>
    public void Update(bool chkInstaller, bool chkSdkCtlr, bool chkDbClsEng, bool autoApply, out uint status)
    {
        lock (Sync)
        {
            if (Get<_UpdatePhase>("UpdatePhase") != _UpdatePhase.UpdatePhaseIdle)
            {
                status = 1;
                return;
            }

            Set("UpdatePhase", _UpdatePhase.UpdatePhaseCheck);
        }

        status = 0;
        var packages = new[] { (chkInstaller, _UpdatePackageType.AppInstaller), (chkSdkCtlr, _UpdatePackageType.SdkControllers),
            (chkDbClsEng, _UpdatePackageType.DbClsEng) }.Where(p => p.Item1).Select(p => p.Item2).ToList();
        for (int i = 0; i < packages.Count; i++)
        {
            Raise("UpdateProgress", packages[i], _UpdatePhase.UpdatePhaseCheck, i + 1, packages.Count, 0);
            Raise("UpdateAvailable", packages[i], false, string.Empty);
        }

        Set("DbUpdateChecked", chkDbClsEng || Get<bool>("DbUpdateChecked"));
        Set("UpdatePhase", _UpdatePhase.UpdatePhaseIdle);
        Raise("UpdateProgress", packages.LastOrDefault(_UpdatePackageType.UPT_NA), _UpdatePhase.UpdatePhaseComplete, packages.Count, packages.Count, 0);
    }

    public void HasCheckedForDbUpdate(out bool hasChecked) => hasChecked = Get<bool>("DbUpdateChecked");

    public void GetUpdateDetails(_UpdatePackageType updPkgType, out bool updatePending, out string filePath, out string newVersion)
    {
        (updatePending, filePath, newVersion) = (false, string.Empty, string.Empty);
    }

    /// <summary>With no update pending there is no new UI to put in place.</summary>
    public void ReplaceUI(uint sessionId)
    {
    }
}

/// <summary>Entries the clients add go to the service's log file.</summary>
public class LogControllerStandIn : ControllerBase
{
    public LogControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(ILogControllerStandIn);

    private string LogFile => Path.Combine(Service.DataDir, "Logs", "service.log");

    public void AddEntry2(DateTime dateTime, short milliseconds, long tickCount, int processId, int threadId, string functionName,
        string fileName, int lineNumber, _LogLevel logLevel, string contextTag, string message)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LogFile)!);
        lock (Sync)
        {
            File.AppendAllText(LogFile, $"{dateTime:yyyy-MM-dd HH:mm:ss}.{milliseconds:000} {logLevel} [{processId}:{threadId}] {contextTag} {functionName} ({fileName}:{lineNumber}) {message}{Environment.NewLine}");
        }
    }
}

public class CloudControllerStandIn : ControllerBase
{
    public CloudControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(ICloudControllerStandIn);

    protected override void PropertySet(string name, object value)
    {
        if (name == "AllowDataCollection")
        {
            Raise("UpdateCtlrConfigChanged", _UpdateCtlrConfigOptionName._UpdateCtlrConfigOptionName_AllowDataCollection, value);
        }
    }
}

public class TelemetryControllerStandIn : ControllerBase
{
    public TelemetryControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(ITelemetryControllerStandIn);

    protected override void PropertySet(string name, object value)
    {
        if (name == "AllowDataCollection")
        {
            Raise("TelemetryConfigChanged", _TelemetryConfigOptionName.TelemetryConfigOptionName_AllowDataCollection, value);
        }
    }

    private readonly List<(int StreamId, string Record)> _records = new();

    /// <summary>One id for this installation, made when the service first runs.</summary>
    public string InstallerUUID
    {
        get
        {
            lock (Sync)
            {
                var id = Get<string>(nameof(InstallerUUID));
                if (id == null)
                {
                    id = Guid.NewGuid().ToString();
                    Set(nameof(InstallerUUID), id);
                }

                return id;
            }
        }
    }

    /// <summary>The telemetry backend is not rebuilt: records are kept, and only while data collection is allowed.</summary>
    public void SendTelemetryRecord(int streamId, string telemetryRecord)
    {
        if (Get<bool>("AllowDataCollection"))
        {
            lock (Sync)
            {
                _records.Add((streamId, telemetryRecord));
            }
        }
    }

    public void SendUIEvent(string eventType, string objectName, string objectType, string objectId, string action, string timestamp) =>
        SendTelemetryRecord(0, JsonSerializer.Serialize(new { eventType, objectName, objectType, objectId, action, timestamp }));

    /// <summary>This machine is in no domain the service can enumerate, so the count is none.</summary>
    public void RequestDomainComputersCountAsync(uint maxDomainCount)
    {
        Task.Run(() => Raise("DomainComputersCountResponse", 0u));
    }
}

public class SPControllerStandIn : ControllerBase
{
    public SPControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(ISPControllerX);

    public void StartProtection() => Raise("StateChangedCallback2", _SProtState.SProtStateEnabled);

    public void StopProtection() => Raise("StateChangedCallback2", _SProtState.SProtStateDisabled);
}

/// <summary>Real-time protection: exclusions, game mode apps, settings and the protection's on/off state.</summary>
public class RTPControllerStandIn : ControllerBase
{
    private readonly ItemStore _exclusions = new();
    private readonly ItemStore _gameModeApps = new();

    public RTPControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IRTPControllerX);

    private static readonly Dictionary<string, _RTPConfigOptions> s_configOptions = new()
    {
        ["AutoClean"] = _RTPConfigOptions.RTP_AUTO_CLEAN,
        ["PUMHandling"] = _RTPConfigOptions.PROTECTION_MODULES,
        ["PUPHandling"] = _RTPConfigOptions.PUP_HANDLING,
        ["WACIntegrationSetting"] = _RTPConfigOptions.WAC_INTEGRATION,
    };

    /// <summary>A protection setting set is reported back to every client.</summary>
    protected override void PropertySet(string name, object value)
    {
        if (s_configOptions.TryGetValue(name, out var option))
        {
            Raise("ConfigOptionChanged", option, value);
        }
        else if (name == "EnableShuriken")
        {
            Raise("EnableShurikenOptionChanged", value);
        }
        else if (name == "AutoGameModeSwitching")
        {
            Raise("AutoGameModeSwitchingChanged", value);
        }
        else if (name.StartsWith("RTPFeatureEnabled,") && Enum.TryParse<_RTPFeature>(name[(name.IndexOf(',') + 1)..], out var feature))
        {
            Raise("RTPFeatureEnabledChanged", feature, value);
        }
    }

    /// <summary>Protection turned on or off is reported by its state and its status; turning it on needs the licence.</summary>
    public void StartProtection()
    {
        if (!StartEntitled("StateChangedCallback", _RTPState.RTPStateDisabled, "StatusChangedCallback", _RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_FAILURE))
        {
            return;
        }

        Raise("StateChangedCallback", _RTPState.RTPStateEnabled);
        Raise("StatusChangedCallback", _RTPStatus.RTPSTATUS_ENABLED);
    }

    public void StopProtection()
    {
        Raise("StateChangedCallback", _RTPState.RTPStateDisabled);
        Raise("StatusChangedCallback", _RTPStatus.RTPSTATUS_DISABLED);
    }

    /// <summary>The service prompts for no action here, so a reply names no pending prompt.</summary>
    public void SendReply(uint messageId, _RTPAction action) => throw new ArgumentException($"No prompt {messageId} is pending.", nameof(messageId));

    public void SendReplyV2(ulong messageId, _RTPDetectedThreatType threatType, string eventParameters, _RTPAction action) =>
        throw new ArgumentException($"No prompt {messageId} is pending.", nameof(messageId));

    /// <summary>Integration with Windows Security Center is active while the setting enables it.</summary>
    public bool GetWacIntegrationActive() => Get<_WACIntegrationSetting>("WACIntegrationSetting") == _WACIntegrationSetting.WacIntegrationEnabled;

    public string[] GetExclusionIDs() => _exclusions.Ids();

    public void AddExclusion(_RtpExclusionType type, string path)
    {
        string id = _exclusions.Add(type, path);
        Raise("ExclusionNotification", _RtpExclusionEventType.RTP_EVENT_EXCLUSION_ADDED, id, type, path);
    }

    public void GetExclusion(string id, ref _RtpExclusionType type, ref string path)
    {
        var exclusion = _exclusions.Get(id);
        (type, path) = ((_RtpExclusionType)exclusion[0], (string)exclusion[1]);
    }

    public void RemoveExclusion(string id)
    {
        var exclusion = _exclusions.Get(id);
        _exclusions.Remove(id);
        Raise("ExclusionNotification", _RtpExclusionEventType.RTP_EVENT_EXCLUSION_REMOVED, id, exclusion[0], exclusion[1]);
    }

    public void ClearExclusions()
    {
        _exclusions.Clear();
        Raise("ExclusionNotification", _RtpExclusionEventType.RTP_EVENT_EXCLUSIONS_CLEARED, string.Empty, default(_RtpExclusionType), string.Empty);
    }

    public string[] GetGameModeAppIDs() => _gameModeApps.Ids();

    public void GetGameModeApp(string id, out string appDisplayName, out string appFileName)
    {
        var app = _gameModeApps.Get(id);
        (appDisplayName, appFileName) = ((string)app[0], (string)app[1]);
    }

    public void AddGameModeApp(string appDisplayName, string fileName, out string id)
    {
        id = _gameModeApps.Add(appDisplayName, fileName);
        Raise("GameModeAppAdded", id, appDisplayName, fileName);
    }

    public void UpdateGameModeApp(string id, string appDisplayName, string fileName)
    {
        _gameModeApps.Update(id, appDisplayName, fileName);
        Raise("GameModeAppUpdated", id, appDisplayName, fileName);
    }

    public void RemoveGameModeApp(string id)
    {
        var app = _gameModeApps.Get(id);
        _gameModeApps.Remove(id);
        Raise("GameModeAppRemoved", id, (string)app[0], (string)app[1]);
    }

    public void ClearGameModeApps()
    {
        _gameModeApps.Clear();
        Raise("GameModeAppsCleared");
    }
}

/// <summary>Web protection: exclusions, brute-force protection settings and the protection's on/off state.</summary>
public class MWACControllerStandIn : ControllerBase
{
    private readonly ItemStore _exclusions = new();

    public MWACControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IMWACControllerX);

    /// <summary>Brute-force protection turned on or off is reported back by its state.</summary>
    protected override void PropertySet(string name, object value)
    {
        if (name == "EnableBFP")
        {
            Raise("BFPStateChangedCallback", value);
        }
    }

    public void StartProtection()
    {
        if (!StartEntitled("StateChangedCallback", (int)_MwacState.MwacStateDisabled, "StatusChangedCallback", (int)_MwacStatus.MWAC_FINISHED_ENABLED_PRODUCT_FAILURE))
        {
            return;
        }

        Raise("StateChangedCallback", (int)_MwacState.MwacStateEnabled);
        Raise("StatusChangedCallback", (int)_MwacStatus.MwacStatusOn);
    }

    public void StopProtection()
    {
        Raise("StateChangedCallback", (int)_MwacState.MwacStateDisabled);
        Raise("StatusChangedCallback", (int)_MwacStatus.MwacStatusOff);
    }

    public string[] GetMwacExclusionIDs() => _exclusions.Ids();

    public void AddMwacExclusion(_MwacExclusionType type, string data)
    {
        string id = _exclusions.Add(type, data);
        Raise("ExclusionsUpdated", _ExclusionEventType.MwacExclusionEventAdded, id, type, data);
    }

    public void UpdateMwacExclusion(string id, _MwacExclusionType type, string data)
    {
        _exclusions.Update(id, type, data);
        Raise("ExclusionsUpdated", _ExclusionEventType.MwacExclusionEventUpdated, id, type, data);
    }

    public void GetMwacExclusionID(string id, out _MwacExclusionType type, out string data)
    {
        var exclusion = _exclusions.Get(id);
        (type, data) = ((_MwacExclusionType)exclusion[0], (string)exclusion[1]);
    }

    public void RemoveMwacExclusion(string id)
    {
        var exclusion = _exclusions.Get(id);
        _exclusions.Remove(id);
        Raise("ExclusionsUpdated", _ExclusionEventType.MwacExclusionEventRemoved, id, exclusion[0], exclusion[1]);
    }

    public void ClearMwacExclusions()
    {
        _exclusions.Clear();
        Raise("ExclusionsUpdated", _ExclusionEventType.MwacExclusionEventCleared, string.Empty, default(_MwacExclusionType), string.Empty);
    }

    public void SetUserSid(string sid) => Set("UserSid", sid);

    /// <summary>The service prompts for no action here, so a reply names no pending prompt.</summary>
    public void SendReply(uint messageId, _MWACAction action) => throw new ArgumentException($"No prompt {messageId} is pending.", nameof(messageId));

    /// <summary>The trigger rule set is kept and reported back through its event.</summary>
    public void SetBFPSettings(int numAttempts, int attemptDurationSecs, int blockDurationSecs, bool skipLocalTraffic)
    {
        Set("BFPSettings", (numAttempts, attemptDurationSecs, blockDurationSecs, skipLocalTraffic));
        Raise("BFPSettingsChangedCallback", numAttempts, attemptDurationSecs, blockDurationSecs, skipLocalTraffic);
    }

    /// <summary>The protocol's detection set is kept and reported back through its event, with the protocol's default port.</summary>
    public void SetBFPProtocolSettings(_BFPProtocolType protocolType, bool enabled, int port)
    {
        Set("BFPProtocol," + protocolType, (enabled, port));
        GetBFPProtocolSettings(protocolType, out _, out _, out int defaultPort);
        Raise("BFPProtocolSettingsChangedCallback", protocolType, enabled, port, defaultPort);
    }

    /// <summary>The trigger rule last set; until one is set, 5 failed attempts in 5 minutes block for 5 minutes, local traffic skipped.</summary>
    public void GetBFPSettings(out int numAttempts, out int attemptDurationSecs, out int blockDurationSecs, out bool skipLocalTraffic) =>
        (numAttempts, attemptDurationSecs, blockDurationSecs, skipLocalTraffic) = Get("BFPSettings", (5, 300, 300, true));

    /// <summary>The protocol's detection last set; RDP's default port is 3389, and detection is off until it is set.</summary>
    public void GetBFPProtocolSettings(_BFPProtocolType protocolType, out bool enabled, out int currentPort, out int defaultPort)
    {
        const int rdpPort = 3389;
        (enabled, currentPort) = Get("BFPProtocol," + protocolType, (false, rdpPort));
        defaultPort = rdpPort;
    }

    /// <summary>
    /// Brute-force protection stops and starts again: it runs while it is turned on, with the
    /// settings last set as those in effect, and reports the state it came back in.
    /// </summary>
    public void RestartBFP()
    {
        bool enabled = Get<bool>("EnableBFP");
        Set("BFPInEffect", enabled ? (Get<object>("BFPSettings"), Get<object>("BFPProtocol," + _BFPProtocolType.BfpProtocolRDP)) : null);
        Raise("BFPStateChangedCallback", enabled);
    }

    /// <summary>
    /// The browsers the service knows, numbered as the program numbers browsers: the names of their
    /// programs, the folder of their profiles under the user's home, and whether Browser Guard is
    /// made for them (Chrome and Edge, as the program's settings page tells the default browser apart).
    /// </summary>
    private static readonly (int Id, string Name, string[] Programs, string Profiles, bool BgSupported)[] s_browsers =
    [
        (1, "Google Chrome", ["google-chrome", "google-chrome-stable", "chrome"], ".config/google-chrome", true),
        (2, "Microsoft Edge", ["microsoft-edge", "microsoft-edge-stable", "msedge"], ".config/microsoft-edge", true),
        (3, "Firefox", ["firefox"], ".mozilla/firefox", false),
        (4, "Brave", ["brave-browser", "brave"], ".config/BraveSoftware/Brave-Browser", false),
    ];

    private const string BrowserGuardName = "Draberia Browser Guard";

    /// <summary>The service answers for the user the UI named by SetUserSid, who runs it here; any other SID names no user it knows.</summary>
    private bool IsKnownUser(string userSid) => !string.IsNullOrEmpty(userSid) && userSid == Get<string>("UserSid");

    private static string Home => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify);

    /// <summary>The browser's program on the PATH, or null when it isn't installed.</summary>
    private static string ProgramOf(int browserId) => s_browsers.Where(browser => browser.Id == browserId)
        .SelectMany(browser => browser.Programs)
        .SelectMany(program => (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries)
            .Select(folder => Path.Combine(folder, program)))
        .FirstOrDefault(File.Exists);

    /// <summary>The user's default browser: the handler of http links in the desktop's mimeapps.list.</summary>
    private (int Id, string Name, string[] Programs, string Profiles, bool BgSupported) DefaultBrowserOf(string userSid)
    {
        string list = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "mimeapps.list");
        if (!IsKnownUser(userSid) || !File.Exists(list))
        {
            return default;
        }

        string handler = File.ReadLines(list).Where(line => line.StartsWith("x-scheme-handler/http=", StringComparison.Ordinal))
            .Select(line => line[(line.IndexOf('=') + 1)..].Split(';')[0]).FirstOrDefault() ?? string.Empty;
        return s_browsers.FirstOrDefault(browser => handler.Contains(browser.Programs[0], StringComparison.OrdinalIgnoreCase));
    }

    public void GetDefaultBrowser(string userSid, out _WebBrowserID browserId, out string name, out string path) =>
        GetDefaultBrowserEx(userSid, out browserId, out name, out path, out _);

    public void GetDefaultBrowserEx(string userSid, out _WebBrowserID browserId, out string name, out string path, out bool isBrowserRunning)
    {
        var browser = DefaultBrowserOf(userSid);
        browserId = (_WebBrowserID)browser.Id;
        name = browser.Name ?? string.Empty;
        path = ProgramOf(browser.Id) ?? string.Empty;
        isBrowserRunning = browser.Programs?.Any(program => System.Diagnostics.Process.GetProcessesByName(program).Length > 0) == true;
    }

    public void IsBrowserInstalled(_WebBrowserID browserId, out bool isInstalled) => isInstalled = ProgramOf((int)browserId) != null;

    /// <summary>
    /// Browser Guard is installed for the user when one of the browser's profiles holds it among
    /// its extensions; the browser's own switch for it is not read, so an installed one counts as on.
    /// </summary>
    public void IsBgInstalled(string userSid, _WebBrowserID browserId, out bool isInstalled, out bool isEnabled)
    {
        var browser = s_browsers.FirstOrDefault(known => known.Id == (int)browserId);
        string profiles = browser.Profiles == null ? null : Path.Combine(Home, browser.Profiles);
        var options = new EnumerationOptions { RecurseSubdirectories = true, MaxRecursionDepth = 4, IgnoreInaccessible = true };
        isInstalled = IsKnownUser(userSid) && Directory.Exists(profiles)
            && Directory.EnumerateFiles(profiles, "manifest.json", options).Concat(Directory.EnumerateFiles(profiles, "extensions.json", options))
                .Any(file => File.ReadAllText(file).Contains(BrowserGuardName, StringComparison.OrdinalIgnoreCase));
        isEnabled = isInstalled;
    }

    public void IsDefaultBrowserBgSupported(string userSid, out bool isBgSupported) =>
        isBgSupported = DefaultBrowserOf(userSid).BgSupported;
}

/// <summary>Ransomware protection: exclusions and the protection's on/off state.</summary>
public class ArwControllerStandIn : ControllerBase
{
    private readonly ItemStore _exclusions = new();

    public ArwControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IArwControllerX);

    public void StartProtection()
    {
        if (!StartEntitled("StateChangedCallback", _ArwState.ArwStateDisabled, "StatusChangedCallback", _ArwStatus.ARW_FINISHED_ENABLED_PRODUCT_FAILURE))
        {
            return;
        }

        Raise("StateChangedCallback", _ArwState.ArwStateEnabled);
        Raise("StatusChangedCallback", _ArwStatus.ARW_STATUS_ENABLED);
    }

    public void StopProtection()
    {
        Raise("StateChangedCallback", _ArwState.ArwStateDisabled);
        Raise("StatusChangedCallback", _ArwStatus.ARW_STATUS_DISABLED);
    }

    public string[] GetExclusionIDs() => _exclusions.Ids();

    public void AddExclusion(_ArwExclusionType type, string data)
    {
        string id = _exclusions.Add(type, data);
        Raise("ExclusionsUpdated", _ArwExclusionEventType.ARW_EXCLUSION_EVENT_ADD, id, type, data);
    }

    public void GetExclusion(string id, out _ArwExclusionType type, out string data)
    {
        var exclusion = _exclusions.Get(id);
        (type, data) = ((_ArwExclusionType)exclusion[0], (string)exclusion[1]);
    }

    public void RemoveExclusion(string id)
    {
        var exclusion = _exclusions.Get(id);
        _exclusions.Remove(id);
        Raise("ExclusionsUpdated", _ArwExclusionEventType.ARW_EXCLUSION_EVENT_REMOVE, id, exclusion[0], exclusion[1]);
    }

    public void ClearExclusions()
    {
        _exclusions.Clear();
        Raise("ExclusionsUpdated", _ArwExclusionEventType.ARW_EXCLUSION_EVENT_CLEAR, string.Empty, default(_ArwExclusionType), string.Empty);
    }
}

/// <summary>Exploit protection: exclusions, protected apps and options.</summary>
public class AEControllerStandIn : ControllerBase
{
    private readonly ItemStore _exclusions = new();
    private readonly ItemStore _protectedApps = new();
    private readonly ItemStore _exploits = new();
    private readonly int[] _options = new int[Enum.GetValues<_AeOptionName>().Distinct().Count()];

    public AEControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IAEControllerX);

    public void StartProtection()
    {
        if (StartEntitled("StateChanged", (int)_AeState.AeStateDisabled, "StatusChanged", (int)_AeStatus.AE_FINISHED_ENABLED_PRODUCT_FAILURE))
        {
            ChangeState(_AeState.AeStateEnabled);
        }
    }

    public void StopProtection() => ChangeState(_AeState.AeStateDisabled);

    /// <summary>The protection's status follows its state: enabled while it runs, disabled otherwise.</summary>
    private void ChangeState(_AeState state)
    {
        Set("State", state);
        Raise("StateChanged", (int)state);
        Raise("StatusChanged", (int)(state == _AeState.AeStateEnabled ? _AeStatus.AeEnabled : _AeStatus.AeDisabled));
    }

    public string[] GetExclusionIDs() => _exclusions.Ids();

    public void AddExclusion(string hash, string path)
    {
        string id = _exclusions.Add(hash, path);
        Raise("ExclusionNotification", _AeExclusionEventType.AeExclusionEventTypeAdded, id, hash, path);
    }

    public void GetExclusion(string id, ref string hash, ref string path)
    {
        var exclusion = _exclusions.Get(id);
        (hash, path) = ((string)exclusion[0], (string)exclusion[1]);
    }

    public void RemoveExclusion(string id)
    {
        var exclusion = _exclusions.Get(id);
        _exclusions.Remove(id);
        Raise("ExclusionNotification", _AeExclusionEventType.AeExclusionEventTypeRemoved, id, (string)exclusion[0], (string)exclusion[1]);
    }

    public void ClearExclusions()
    {
        _exclusions.Clear();
        Raise("ExclusionNotification", _AeExclusionEventType.AeExclusionEventTypeCleared, string.Empty, string.Empty, string.Empty);
    }

    public string[] GetExploitIDs() => _exploits.Ids();

    public void GetExploit(string id, out string hash, out string path)
    {
        var exploit = _exploits.Get(id);
        (hash, path) = ((string)exploit[0], (string)exploit[1]);
    }

    public string[] GetProtectedAppIDs() => _protectedApps.Ids();

    /// <summary>Apps the user adds are shown and marked as the user's.</summary>
    public void AddProtectedApp(string displayName, string fileName, _AeAppFamilyId family, bool shielded)
    {
        string id = _protectedApps.Add(displayName, fileName, family, shielded, false, true);
        Raise("ProtectedAppNotification", _AeProtectedAppEventType.AeProtectedAppEventTypeAdded, id);
    }

    public void ModProtectedApp(string id, string displayName, string fileName, _AeAppFamilyId family, bool shielded)
    {
        var app = _protectedApps.Get(id);
        _protectedApps.Update(id, displayName, fileName, family, shielded, app[4], app[5]);
        Raise("ProtectedAppNotification", _AeProtectedAppEventType.AeProtectedAppEventTypeUpdated, id);
    }

    public void GetProtectedApp(string id, ref string displayName, ref string fileName, ref _AeAppFamilyId family, ref bool shielded,
        ref bool hidden, ref bool userApp)
    {
        var app = _protectedApps.Get(id);
        (displayName, fileName, family, shielded, hidden, userApp) = ((string)app[0], (string)app[1], (_AeAppFamilyId)app[2], (bool)app[3], (bool)app[4], (bool)app[5]);
    }

    public void RemoveProtectedApp(string id)
    {
        _protectedApps.Get(id);
        _protectedApps.Remove(id);
        Raise("ProtectedAppNotification", _AeProtectedAppEventType.AeProtectedAppEventTypeRemoved, id);
    }

    public void ClearProtectedApps()
    {
        _protectedApps.Clear();
        Raise("ProtectedAppNotification", _AeProtectedAppEventType.AeProtectedAppEventTypeCleared, null);
    }

    public int GetAeOption(_AeOptionName optionName) => _options[(int)optionName];

    /// <summary>
    /// The application families an option can be set for, one bit a family: the options named for
    /// Office apply to Office alone, the others to every family.
    /// </summary>
    public int GetAeOptionValidFamilies(_AeOptionName optionName) => optionName switch
    {
        _AeOptionName.AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess or _AeOptionName._AeOptionBlockMacOfficeThreats =>
            1 << (int)_AeAppFamilyId.AeFamilyIdMsOffice,
        _ when Enum.IsDefined(optionName) => (1 << Enum.GetValues<_AeAppFamilyId>().Distinct().Count()) - 1,
        _ => throw new ArgumentException($"No option {optionName}.", nameof(optionName)),
    };

    public int[] GetAllAeOptionValidFamilies() => Enum.GetValues<_AeOptionName>().Distinct().Select(GetAeOptionValidFamilies).ToArray();

    /// <summary>The browser cache files the UI collected for a blocked exploit, kept under the block's id.</summary>
    public void ProcessBrowserCacheFileList(string blockId, string cacheFileListFileName) =>
        Set("BrowserCacheFiles," + blockId, File.ReadAllLines(cacheFileListFileName));

    public int[] GetAllAeOptions() => (int[])_options.Clone();

    public void SetAeOption(_AeOptionName optionName, int option)
    {
        _options[(int)optionName] = option;
        Raise("OptionChanged", optionName, option);
    }

    public void SetAllAeOptions(int[] allOptions) => Array.Copy(allOptions, _options, Math.Min(allOptions.Length, _options.Length));

    /// <summary>Drops the options set, back to the values the service started with.</summary>
    public void SetAeDefaultOptions() => Array.Clear(_options);
}
