/*
 * Keeps a sorted list of monitored items. Each item holds an update delegate that writes its state
 * from the service that owns it, and an optional action that resolves it. InitAndRegisterToService
 * fills the list once, applies the ignored names from the advisor settings, reads every state,
 * scores once, and subscribes to each owning service's change event; each event re-reads only the
 * affected item through UpdateOnDemandState. A changed state raises MonitoredItemChanged, raises
 * NewProblem when the item is a problem that is not ignored, and sends a new score to the score
 * service and the advisor back end.
 */
using System.Security.Principal;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Models;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.SecurityAdvisor;
using PelvaZo.Services.WebcamMonitoring;
using WindowsFirewallControl;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;
using MonitoredItem = PelvaZo.Core.SecurityAdvisorEnums.MonitoredItem;
using ItemState = PelvaZo.Core.SecurityAdvisorEnums.ItemState;

namespace PelvaZo.Services;

/// <summary>
/// The monitored security items of this PC, each with the state read from the service that owns
/// it (the protection layers, the firewall's profile, the Wi-Fi, tamper protection, updates, the
/// scan history and schedule, Browser Guard, the system uptime, startup programs, other antivirus
/// programs, the digital footprint scan, identity protection, the Windows privacy settings, the
/// remote desktop programs, the monthly scan, webcam monitoring), the items the user ignores (kept
/// in the advisor settings), what resolves them, and their score (the score service's, and the advisor back end's).
/// User Account Control has no service that reads it: that item keeps the state it starts with.
/// </summary>
public class SecurityAdvisorService : ISecurityAdvisorService
{
    /// <summary>
    /// A scan counts as recent when its detection time is less than 30 days before the current UTC
    /// time.
    /// </summary>
    private static readonly TimeSpan s_recentScanAge = TimeSpan.FromDays(30);
    /// <summary>
    /// Once the system has run for 7 days or more without a restart, the Restart item becomes a
    /// problem.
    /// </summary>
    private static readonly TimeSpan s_maxUptime = TimeSpan.FromDays(7);

    /// <summary>Items that suggest an improvement rather than report a problem.</summary>
    private static readonly MonitoredItem[] s_suggestions =
        [MonitoredItem.Restart, MonitoredItem.WebcamMonitoringEnabled, MonitoredItem.RemoteDesktopPrograms];

    private readonly ILogger _logger;
    private readonly ICymeTro _cymeTro;
    private readonly ISecurityAdvisorApi _securityAdvisorApi;
    private readonly ITamperProtectionService _tamperProtectionService;
    private readonly IHistoryService _historyService;
    private readonly IScanService _scanService;
    private readonly IWebcamMonitoringService _webcamMonitoringService;
    private readonly IApplicationsScannerService _applicationsScannerService;
    private readonly IRTPService _rtpService;
    private readonly IMWACService _mwacService;
    private readonly IARWService _arwService;
    private readonly IAEService _aeService;
    private readonly IWindowsFirewallControlService _firewallControlService;
    private readonly IWifiMonitoringService _wifiMonitoringService;
    private readonly IPoliciesService _policiesService;
    private readonly IUpdateService _updateService;
    private readonly IAntiVirusInformationProvider _antiVirusInformationProvider;
    private readonly IStartupApplicationsService _startupApplicationsService;
    private readonly IWindowsPrivacySettingsService _windowsPrivacySettingsService;
    private readonly IMonthlyScanService _monthlyScanService;
    private readonly ILicenseService _licenseService;
    private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
    /// <summary>
    /// This list stays empty until InitAndRegisterToService runs, which uses that emptiness as its
    /// run-once guard. After that, the items are in the order Sort gives them.
    /// </summary>
    private readonly List<SecurityAdvisorItem> _monitoredItems = new();
    /// <summary>
    /// Holds the install locations of programs whose latest webcam access alerted. Because it is a
    /// set, repeated alerts from one location count once toward the webcam item.
    /// </summary>
    private readonly HashSet<string> _webcamAccessApps = new();
    /// <summary>
    /// Stays empty until the background scan finishes, so until then no remote desktop program can
    /// make that item a problem.
    /// </summary>
    private IReadOnlyCollection<InstalledApplication> _remoteDesktopApplications = [];

    public SecurityAdvisorService(ILoggerFactory loggerFactory, ICymeTro cymeTro, ISecurityAdvisorApi securityAdvisorApi,
        ITamperProtectionService tamperProtectionService, IHistoryService historyService, IScanService scanService,
        IWebcamMonitoringService webcamMonitoringService, IApplicationsScannerService applicationsScannerService,
        IRTPService rtpService, IMWACService mwacService, IARWService arwService, IAEService aeService,
        IWindowsFirewallControlService firewallControlService, IWifiMonitoringService wifiMonitoringService, IPoliciesService policiesService,
        IUpdateService updateService, IAntiVirusInformationProvider antiVirusInformationProvider, IStartupApplicationsService startupApplicationsService,
        IWindowsPrivacySettingsService windowsPrivacySettingsService, IMonthlyScanService monthlyScanService, ILicenseService licenseService,
        ITrustedAdvisorScoreService trustedAdvisorScoreService)
    {
        _logger = loggerFactory.CreateLogger<SecurityAdvisorService>();
        _cymeTro = cymeTro;
        _securityAdvisorApi = securityAdvisorApi;
        _tamperProtectionService = tamperProtectionService;
        _historyService = historyService;
        _scanService = scanService;
        _webcamMonitoringService = webcamMonitoringService;
        _applicationsScannerService = applicationsScannerService;
        _rtpService = rtpService;
        _mwacService = mwacService;
        _arwService = arwService;
        _aeService = aeService;
        _firewallControlService = firewallControlService;
        _wifiMonitoringService = wifiMonitoringService;
        _policiesService = policiesService;
        _updateService = updateService;
        _antiVirusInformationProvider = antiVirusInformationProvider;
        _startupApplicationsService = startupApplicationsService;
        _windowsPrivacySettingsService = windowsPrivacySettingsService;
        _monthlyScanService = monthlyScanService;
        _licenseService = licenseService;
        _trustedAdvisorScoreService = trustedAdvisorScoreService;
    }

    public event Action<SecurityAdvisorItem>? MonitoredItemChanged;
    public event Action<SecurityAdvisorItem>? NewProblem;
    public event Action? OpenTamperProtectionPanel;
    public event Action? OpenScannerPanel;
    public event Action? OpenScanSchedulePanel;
    public event Action? OpenDFPScanPage;
    public event Action? OpenIdentityProtection;
    public event Action? OpenPrivacyControls;
    public event Action? OpenRemoteDesktopPrograms;
    public event Action? OpenWebcamMonitoring;
    public event Action<string, SecurityAdvisorEnums.RdpItemState>? RdpMonitoredItemStateChanged;
    public event Action<IReadOnlyCollection<InstalledApplication>>? InstalledRemoteDesktopApplicationsLoaded;

    public IReadOnlyList<SecurityAdvisorItem> MonitoredItems => _monitoredItems;

    /// <summary>
    /// Builds a new list on every read, keeping only the item types in s_suggestions.
    /// </summary>
    public IReadOnlyList<SecurityAdvisorItem> SuggestionItems => _monitoredItems.Where(IsSuggestion).ToList();

    public bool RdpMonitoring
    {
        // The setting is read from the settings model on every access, not cached here.
        get => _cymeTro.GetModel<SecurityAdvisorSettings>().RdpMonitoring;
        set
        {
            // The setting is persisted first, then the remote desktop item is re-read, because its
            // state depends on RdpMonitoring.
            _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings => settings.RdpMonitoring = value);
            UpdateOnDemandState(MonitoredItem.RemoteDesktopPrograms);
        }
    }

    public void InitAndRegisterToService()
    {
        // A second call returns here, so items and event handlers are never added twice.
        if (_monitoredItems.Count > 0)
        {
            return;
        }

        // Each item gets its type, an update delegate that writes its state, and a resolve action,
        // where null means there is nothing to run. OkWhen maps true to Ok and false to Problem.
        // The firewall is a problem only when its profile is Disabled or NotSet. The Wi-Fi is a
        // problem only when it is both connected and insecure, so being disconnected is Ok.
        // Startup impact is Ok once reviewed, or when no startup app from the registry or the
        // startup folders is enabled. With premium features, the monthly scan item is Hidden.
        // Restart compares Environment.TickCount64, the milliseconds since system start, with
        // s_maxUptime: 8 days of uptime gives Problem.
        _monitoredItems.AddRange(
        [
            new SecurityAdvisorItem(MonitoredItem.WebProtection, item => item.State = OkWhen(_mwacService.IsProtectionEnabled), _mwacService.StartProtection),
            new SecurityAdvisorItem(MonitoredItem.MalwareProtection, item => item.State = OkWhen(_rtpService.IsProtectionEnabled), _rtpService.StartProtection),
            new SecurityAdvisorItem(MonitoredItem.RansomwareProtection, item => item.State = OkWhen(_arwService.IsProtectionEnabled), _arwService.StartProtection),
            new SecurityAdvisorItem(MonitoredItem.ExploitProtection, item => item.State = OkWhen(_aeService.IsProtectionEnabled), _aeService.StartProtection),
            new SecurityAdvisorItem(MonitoredItem.Firewall,
                item => item.State = OkWhen(_firewallControlService.GetProfile() is not (Profile.Disabled or Profile.NotSet)), null),
            new SecurityAdvisorItem(MonitoredItem.Wifi,
                item => item.State = OkWhen(!(_wifiMonitoringService.IsConnected && _wifiMonitoringService.IsInsecure)), null),
            new SecurityAdvisorItem(MonitoredItem.BruteForceProtection, item => item.State = OkWhen(_mwacService.BFPSettings.IsBFPEnabled),
                () => _mwacService.SetBFPEnabled(true)),
            new SecurityAdvisorItem(MonitoredItem.MBAutoUpdates, item => item.State = OkWhen(_updateService.AutoUpdateSdkCtlr),
                () => _updateService.AutoUpdateSdkCtlr = true),
            new WindowsUpdateSecurityAdvisorItem(item => item.State = OkWhen(_policiesService.IsWindowsUpdateEnabled), null),
            new SecurityAdvisorItem(MonitoredItem.BrowserGuard, UpdateBrowserGuard, null),
            new SecurityAdvisorItem(MonitoredItem.StartupImpact, item => item.State = OkWhen(_cymeTro.GetModel<SecurityAdvisorSettings>().StartupImpactReviewed
                || !_startupApplicationsService.GetStartupAppsFromRegistry().Concat(_startupApplicationsService.GetStartupAppsFromStartupDirectories()).Any(app => app.StartupEnabled)), null),
            new SecurityAdvisorItem(MonitoredItem.AntiVirusPrograms, UpdateAntiVirusPrograms, null),
            new SecurityAdvisorItem(MonitoredItem.UACSettings, _ => { }, null),
            new SecurityAdvisorItem(MonitoredItem.DFPScan,
                item => item.State = OkWhen(_cymeTro.GetModel<ApplicationSettings>().DFPScanCompleted == DFPScanCompleted.Yes), () => OpenDFPScanPage?.Invoke()),
            new IDTPActivationTrustedAdvisorItem(UpdateIdentityProtection, () => OpenIdentityProtection?.Invoke()),
            new SecurityAdvisorItem(MonitoredItem.WindowsPrivacySettings,
                item => item.State = OkWhen(!_windowsPrivacySettingsService.PrivacySettings.Any(setting => setting.IsEnabled)), () => OpenPrivacyControls?.Invoke()),
            new SecurityAdvisorItem(MonitoredItem.FreeMonthlyScan,
                item => item.State = _licenseService.HasPremiumFeatures ? ItemState.Hidden : OkWhen(_monthlyScanService.ScanEnabled), _monthlyScanService.Create),
            new SecurityAdvisorItem(MonitoredItem.WebcamMonitoringEnable, item => item.State = OkWhen(_webcamMonitoringService.WebcamMonitoring),
                () => _cymeTro.AddOrUpdate<ApplicationSettings>(settings => settings.WebcamMonitoring = true)),
            new SecurityAdvisorItem(MonitoredItem.TamperProtection,
                item => item.State = _tamperProtectionService.IsLocked() ? ItemState.Ok : ItemState.Problem, () => OpenTamperProtectionPanel?.Invoke()),
            new SecurityAdvisorItem(MonitoredItem.RecentScans, item => item.State = HasRecentScan() ? ItemState.Ok : ItemState.Problem, () => OpenScannerPanel?.Invoke()),
            new SecurityAdvisorItem(MonitoredItem.ScheduledScans,
                item => item.State = _scanService.HasNextScheduledScan() ? ItemState.Ok : ItemState.Problem, () => OpenScanSchedulePanel?.Invoke()),
            new SecurityAdvisorItem(MonitoredItem.Restart,
                item => item.State = TimeSpan.FromMilliseconds(Environment.TickCount64) < s_maxUptime ? ItemState.Ok : ItemState.Problem, null),
            new WebcamMonitoringAdvisorItem(UpdateWebcamMonitoring, () => OpenWebcamMonitoring?.Invoke()),
            new RemoteDesktopProgramsAdvisorItem(UpdateRemoteDesktopPrograms, () => OpenRemoteDesktopPrograms?.Invoke()),
        ]);
        // Sort uses the items' own comparison, so the order in which they are listed above does
        // not set the order of MonitoredItems.
        _monitoredItems.Sort();

        // Ignored items are stored by their enum member name, as produced by ToString, so renaming
        // a member would drop it from the ignored set.
        var ignored = _cymeTro.GetModel<SecurityAdvisorSettings>().SecurityAdvisorIgnoredItems;
        foreach (var item in _monitoredItems)
        {
            item.Ignored = ignored.Contains(item.Type.ToString());
            // Each item is passed to its own update delegate, which writes item.State. Calling the
            // delegate directly, rather than through UpdateOnDemandState, means the initial states
            // raise no events and no score requests.
            item.UpdateItem(item);
        }

        // Scoring happens once, after every initial state is known, rather than once per item.
        CalculateAdvisorScore();
        // Each service event re-reads only the item it affects. The event argument is ignored
        // because the update delegate reads the state from the service itself.
        _mwacService.ProtectionStateChanged += _ => UpdateOnDemandState(MonitoredItem.WebProtection);
        _mwacService.ProtectionStatusChanged += _ => UpdateOnDemandState(MonitoredItem.WebProtection);
        _rtpService.ProtectionStateChanged += _ => UpdateOnDemandState(MonitoredItem.MalwareProtection);
        _rtpService.ProtectionStatusChanged += _ => UpdateOnDemandState(MonitoredItem.MalwareProtection);
        _arwService.ProtectionStateChanged += _ => UpdateOnDemandState(MonitoredItem.RansomwareProtection);
        _arwService.ProtectionStatusChanged += _ => UpdateOnDemandState(MonitoredItem.RansomwareProtection);
        _aeService.ProtectionStateChanged += _ => UpdateOnDemandState(MonitoredItem.ExploitProtection);
        _aeService.ProtectionStatusChanged += _ => UpdateOnDemandState(MonitoredItem.ExploitProtection);
        _firewallControlService.ProfileChanged += () => UpdateOnDemandState(MonitoredItem.Firewall);
        _wifiMonitoringService.WifiConnectionChanged += () => UpdateOnDemandState(MonitoredItem.Wifi);
        _mwacService.BFPStateChanged += _ => UpdateOnDemandState(MonitoredItem.BruteForceProtection);
        _mwacService.DefaultBrowserChanged += _ => UpdateOnDemandState(MonitoredItem.BrowserGuard);
        _updateService.AutoUpdateSdkCtlrChanged += _ => UpdateOnDemandState(MonitoredItem.MBAutoUpdates);
        _antiVirusInformationProvider.AntiVirusProtectionStateChanged += _ => UpdateOnDemandState(MonitoredItem.AntiVirusPrograms);
        // A license config update can change the identity protection status, so that item is
        // re-read.
        _licenseService.ConfigUpdated += () => UpdateOnDemandState(MonitoredItem.IDTPActivation);
        // The monthly scan item depends on both the premium state and whether the scan is enabled,
        // so a change to either re-reads it.
        _licenseService.LicenseStatePremiumChanged += _ => UpdateOnDemandState(MonitoredItem.FreeMonthlyScan);
        _monthlyScanService.MonthlyScanChanged += () => UpdateOnDemandState(MonitoredItem.FreeMonthlyScan);
        _tamperProtectionService.ProtectionChanged += () => UpdateOnDemandState(MonitoredItem.TamperProtection);
        // Loading, adding or removing reports can change whether a recent scan exists.
        _historyService.ReportsLoaded += () => UpdateOnDemandState(MonitoredItem.RecentScans);
        _historyService.ReportAdded += _ => UpdateOnDemandState(MonitoredItem.RecentScans);
        _historyService.ReportRemoved += _ => UpdateOnDemandState(MonitoredItem.RecentScans);
        _webcamMonitoringService.WebcamAccessAppDetected += app =>
        {
            // An alert adds the install location and a non-alerting access removes it. For
            // example, two alerts from one location followed by one non-alert from it leave the
            // count at 0.
            if (app.Alert)
            {
                _webcamAccessApps.Add(app.InstallLocation);
            }
            else
            {
                _webcamAccessApps.Remove(app.InstallLocation);
            }

            UpdateOnDemandState(MonitoredItem.WebcamMonitoringStarted);
        };
        // Any ApplicationSettings change re-reads the items whose states come from those settings.
        // Changes to other models are ignored.
        _cymeTro.SettingsChanged += (model, _) =>
        {
            if (model is ApplicationSettings)
            {
                UpdateOnDemandState(MonitoredItem.WebcamMonitoringEnabled);
                UpdateOnDemandState(MonitoredItem.WebcamMonitoringStarted);
                UpdateOnDemandState(MonitoredItem.DFPScan);
            }
        };
        // The scan is started and not awaited. It fills the remote desktop list later and re-reads
        // that item when it is done.
        _ = GetInstalledRemoteDesktopApplicationsAsync();
    }

    public bool IsSuggestion(SecurityAdvisorItem item) => s_suggestions.Contains(item.Type);

    public void IgnoreItem(SecurityAdvisorItem item)
    {
        // The flag is set before the event is raised, so handlers already see the item as ignored.
        item.Ignored = true;
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings =>
        {
            // Adding the name only when it is absent keeps each type stored once, even when it is
            // ignored repeatedly.
            if (!settings.SecurityAdvisorIgnoredItems.Contains(item.Type.ToString()))
            {
                settings.SecurityAdvisorIgnoredItems.Add(item.Type.ToString());
            }
        });
        // No NewProblem is raised here: ignoring an item never announces it.
        MonitoredItemChanged?.Invoke(item);
        CalculateAdvisorScore();
    }

    public void RestoreItem(SecurityAdvisorItem item, bool requestNewScore = true)
    {
        item.Ignored = false;
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings => settings.SecurityAdvisorIgnoredItems.Remove(item.Type.ToString()));
        MonitoredItemChanged?.Invoke(item);
        // While an item was ignored its problem was never announced, so restoring a problem item
        // announces it now.
        if (item.State == ItemState.Problem)
        {
            NewProblem?.Invoke(item);
        }

        // Passing false lets a caller restore several items and then score once.
        if (requestNewScore)
        {
            CalculateAdvisorScore();
        }
    }

    /// <summary>Opens the panel that resolves the item; the item's state follows from its service.</summary>
    public void ResolveItem(SecurityAdvisorItem item) => item.ResolveItem();

    public void UpdateOnDemandStates()
    {
        // Every item that changed raises its own events and its own score request, so three
        // changes send three requests.
        foreach (var item in _monitoredItems)
        {
            UpdateOnDemandState(item.Type);
        }
    }

    /// <summary>Reads the item's state again; a change is reported, and a new problem of an item not ignored besides.</summary>
    public void UpdateOnDemandState(MonitoredItem monitoredItem)
    {
        // Finds the first item of the given type; when no item has that type, the call does
        // nothing.
        var item = _monitoredItems.FirstOrDefault(monitored => monitored.Type == monitoredItem);
        if (item is null)
        {
            return;
        }

        var previous = item.State;
        item.UpdateItem(item);
        // An unchanged state raises no event and sends no new score.
        if (item.State == previous)
        {
            return;
        }

        MonitoredItemChanged?.Invoke(item);
        // A change into Problem is announced as a new problem only for items that are not ignored.
        if (item.State == ItemState.Problem && !item.Ignored)
        {
            NewProblem?.Invoke(item);
        }

        CalculateAdvisorScore();
    }

    /// <summary>Scores the items with the licence's premium state and sends their states to the advisor back end.</summary>
    public void CalculateAdvisorScore()
    {
        // The score service receives every item, including ignored ones, together with the current
        // premium state.
        _trustedAdvisorScoreService.Update(_monitoredItems, _licenseService.HasPremiumFeatures);
        var states = SecurityAdvisorUtils.GetItemsStates(_monitoredItems);
        // The post is not awaited, and its result is discarded. A failure only logs a warning
        // through the OnlyOnFaulted continuation.
        _securityAdvisorApi.PostSecurityAdvisorInfo(states).ContinueWith(
            task => _logger.LogWarning(task.Exception, "The advisor score could not be requested."), TaskContinuationOptions.OnlyOnFaulted);
    }

    /// <summary>
    /// A program is Recognized only when its name is stored in the settings; any other name is
    /// Unknown.
    /// </summary>
    public SecurityAdvisorEnums.RdpItemState GetRdpMonitoredItemState(string appName) =>
        _cymeTro.GetModel<SecurityAdvisorSettings>().RdpRecognizedApps.Contains(appName)
            ? SecurityAdvisorEnums.RdpItemState.Recognized
            : SecurityAdvisorEnums.RdpItemState.Unknown;

    public Task SetRdpMonitoredItemStateAsync(string appName, SecurityAdvisorEnums.RdpItemState rdpItemState)
    {
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings =>
        {
            // The name is removed first and added back only for Recognized. Any other state
            // therefore just unrecognizes it, and repeating Recognized never stores the name
            // twice.
            settings.RdpRecognizedApps.Remove(appName);
            if (rdpItemState == SecurityAdvisorEnums.RdpItemState.Recognized)
            {
                settings.RdpRecognizedApps.Add(appName);
            }
        });
        // All the work is synchronous, so the returned task is already complete.
        RdpMonitoredItemStateChanged?.Invoke(appName, rdpItemState);
        UpdateOnDemandState(MonitoredItem.RemoteDesktopPrograms);
        return Task.CompletedTask;
    }

    public async Task<IReadOnlyCollection<InstalledApplication>> GetInstalledRemoteDesktopApplicationsAsync()
    {
        // The installed programs are read on a thread pool thread. The list is then published, and
        // the remote desktop item is re-read with the new list.
        _remoteDesktopApplications = await Task.Run(() => _applicationsScannerService.GetInstalledApplications(PelvaZo.Core.Enums.ApplicationType.RemoteDesktop));
        InstalledRemoteDesktopApplicationsLoaded?.Invoke(_remoteDesktopApplications);
        UpdateOnDemandState(MonitoredItem.RemoteDesktopPrograms);
        return _remoteDesktopApplications;
    }

    /// <summary>
    /// Only scan reports count. For example, a scan whose detection time is 29 days old gives Ok,
    /// and one 31 days old does not.
    /// </summary>
    private bool HasRecentScan() => _historyService.Reports.Any(report => report.Type == Draberia.Protection.Interop._CCHistoryLogType.CCHistoryLogType_Scan
        && DateTime.UtcNow - report.ReportContent.DetectionDateTime.ToUniversalTime() < s_recentScanAge);

    private static ItemState OkWhen(bool ok) => ok ? ItemState.Ok : ItemState.Problem;

    /// <summary>A problem while webcam monitoring is on and has seen programs using the webcam that still alert.</summary>
    private void UpdateWebcamMonitoring(SecurityAdvisorItem item)
    {
        ((WebcamMonitoringAdvisorItem)item).Count = _webcamAccessApps.Count;
        // For example, with monitoring on and two alerting locations, Count is 2 and the state is
        // Problem. With monitoring off, the state is Ok whatever the count.
        item.State = OkWhen(!_webcamMonitoringService.WebcamMonitoring || _webcamAccessApps.Count == 0);
    }

    /// <summary>Ok while Browser Guard is installed and on in the current user's default browser; unknown users leave the state as it is.</summary>
    private void UpdateBrowserGuard(SecurityAdvisorItem item)
    {
        // When the platform is not Windows or the current user has no SID, the item keeps its
        // previous state.
        var userSid = OperatingSystem.IsWindows() ? WindowsIdentity.GetCurrent().User?.Value : null;
        if (userSid is null)
        {
            return;
        }

        // Only the browser ID is used; the other two out values are discarded.
        _mwacService.GetDefaultBrowser(userSid, out var browserId, out _, out _);
        // isEnabled decides the state only when Browser Guard is installed in that browser; when
        // it is not installed, the state is Problem.
        item.State = OkWhen(_mwacService.IsBgInstalled(userSid, browserId, out bool isEnabled) && isEnabled);
    }

    /// <summary>Follows the other antivirus programs' protection once it is known.</summary>
    private void UpdateAntiVirusPrograms(SecurityAdvisorItem item)
    {
        // A null value means the protection state is not known yet, and the item keeps its
        // previous state.
        if (_antiVirusInformationProvider.IsAntiVirusProtectionEnabled is bool enabled)
        {
            item.State = OkWhen(enabled);
        }
    }

    /// <summary>
    /// A problem while identity protection is in the plan and not activated; pending or active is Ok; hidden
    /// when the plan holds none.
    /// </summary>
    private void UpdateIdentityProtection(SecurityAdvisorItem item)
    {
        // Every status except Activated, including those that hide the item, sets Success to
        // Pending.
        var status = _licenseService.IdentityStatus;
        ((IDTPActivationTrustedAdvisorItem)item).Success = status == IdtpStatus.Activated
            ? IDTPActivationAdvisorItemSuccess.Activated : IDTPActivationAdvisorItemSuccess.Pending;
        // Activated and Pending count as Ok, Enrolled and Eligible are problems, and any other
        // status hides the item.
        item.State = status switch
        {
            IdtpStatus.Activated or IdtpStatus.Pending => ItemState.Ok,
            IdtpStatus.Enrolled or IdtpStatus.Eligible => ItemState.Problem,
            _ => ItemState.Hidden,
        };
    }

    /// <summary>A problem while monitoring is on and remote desktop programs the user has not recognized are installed.</summary>
    private void UpdateRemoteDesktopPrograms(SecurityAdvisorItem item)
    {
        var recognized = _cymeTro.GetModel<SecurityAdvisorSettings>().RdpRecognizedApps;
        // Programs are matched by display name. For example, 3 installed programs with 1
        // recognized leave 2 unknown.
        int unknown = _remoteDesktopApplications.Count(application => !recognized.Contains(application.DisplayName));
        ((RemoteDesktopProgramsAdvisorItem)item).Count = unknown;
        // With monitoring off the state is Ok, yet Count still shows the number of unknown
        // programs.
        item.State = RdpMonitoring && unknown > 0 ? ItemState.Problem : ItemState.Ok;
    }
}
