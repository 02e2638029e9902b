using Microsoft.Extensions.Logging;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Models;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.SecurityAdvisor;
using PelvaZo.Services.WebcamMonitoring;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;
using MonitoredItem = PelvaZo.Core.SecurityAdvisorEnums.MonitoredItem;
using ItemState = PelvaZo.Core.SecurityAdvisorEnums.ItemState;

namespace PelvaZo.Services;

/// <summary>
/// The monitored security items of this PC, each with the state read from the service that owns
/// it (tamper protection, the scan history and schedule, the system uptime, webcam monitoring,
/// the remote desktop programs installed), the items the user ignores (kept in the advisor
/// settings), the panels that resolve them and the score the advisor back end gives for them.
/// </summary>
public class SecurityAdvisorService : ISecurityAdvisorService
{
    private static readonly TimeSpan s_recentScanAge = TimeSpan.FromDays(30);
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
    private readonly List<SecurityAdvisorItem> _monitoredItems = new();
    private readonly HashSet<string> _webcamAccessApps = new();
    private IReadOnlyCollection<InstalledApplication> _remoteDesktopApplications = [];

    public SecurityAdvisorService(ILoggerFactory loggerFactory, ICymeTro cymeTro, ISecurityAdvisorApi securityAdvisorApi,
        ITamperProtectionService tamperProtectionService, IHistoryService historyService, IScanService scanService,
        IWebcamMonitoringService webcamMonitoringService, IApplicationsScannerService applicationsScannerService)
    {
        _logger = loggerFactory.CreateLogger<SecurityAdvisorService>();
        _cymeTro = cymeTro;
        _securityAdvisorApi = securityAdvisorApi;
        _tamperProtectionService = tamperProtectionService;
        _historyService = historyService;
        _scanService = scanService;
        _webcamMonitoringService = webcamMonitoringService;
        _applicationsScannerService = applicationsScannerService;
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

    public IReadOnlyList<SecurityAdvisorItem> SuggestionItems => _monitoredItems.Where(IsSuggestion).ToList();

    public bool RdpMonitoring
    {
        get => _cymeTro.GetModel<SecurityAdvisorSettings>().RdpMonitoring;
        set
        {
            _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings => settings.RdpMonitoring = value);
            UpdateOnDemandState(MonitoredItem.RemoteDesktopPrograms);
        }
    }

    public void InitAndRegisterToService()
    {
        if (_monitoredItems.Count > 0)
        {
            return;
        }

        _monitoredItems.AddRange(
        [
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
        _monitoredItems.Sort();

        var ignored = _cymeTro.GetModel<SecurityAdvisorSettings>().SecurityAdvisorIgnoredItems;
        foreach (var item in _monitoredItems)
        {
            item.Ignored = ignored.Contains(item.Type.ToString());
            item.UpdateItem(item);
        }

        _tamperProtectionService.ProtectionChanged += () => UpdateOnDemandState(MonitoredItem.TamperProtection);
        _historyService.ReportsLoaded += () => UpdateOnDemandState(MonitoredItem.RecentScans);
        _historyService.ReportAdded += _ => UpdateOnDemandState(MonitoredItem.RecentScans);
        _historyService.ReportRemoved += _ => UpdateOnDemandState(MonitoredItem.RecentScans);
        _webcamMonitoringService.WebcamAccessAppDetected += app =>
        {
            _webcamAccessApps.Add(app.InstallLocation);
            UpdateOnDemandState(MonitoredItem.WebcamMonitoringEnabled);
        };
        _cymeTro.SettingsChanged += (model, _) =>
        {
            if (model is ApplicationSettings)
            {
                UpdateOnDemandState(MonitoredItem.WebcamMonitoringEnabled);
            }
        };
        _ = GetInstalledRemoteDesktopApplicationsAsync();
    }

    public bool IsSuggestion(SecurityAdvisorItem item) => s_suggestions.Contains(item.Type);

    public void IgnoreItem(SecurityAdvisorItem item)
    {
        item.Ignored = true;
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings =>
        {
            if (!settings.SecurityAdvisorIgnoredItems.Contains(item.Type.ToString()))
            {
                settings.SecurityAdvisorIgnoredItems.Add(item.Type.ToString());
            }
        });
        MonitoredItemChanged?.Invoke(item);
        CalculateAdvisorScore();
    }

    public void RestoreItem(SecurityAdvisorItem item, bool requestNewScore = true)
    {
        item.Ignored = false;
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings => settings.SecurityAdvisorIgnoredItems.Remove(item.Type.ToString()));
        MonitoredItemChanged?.Invoke(item);
        if (item.State == ItemState.Problem)
        {
            NewProblem?.Invoke(item);
        }

        if (requestNewScore)
        {
            CalculateAdvisorScore();
        }
    }

    /// <summary>Opens the panel that resolves the item; the item's state follows from its service.</summary>
    public void ResolveItem(SecurityAdvisorItem item) => item.ResolveItem();

    public void UpdateOnDemandStates()
    {
        foreach (var item in _monitoredItems)
        {
            UpdateOnDemandState(item.Type);
        }
    }

    /// <summary>Reads the item's state again; a change is reported, and a new problem of an item not ignored besides.</summary>
    public void UpdateOnDemandState(MonitoredItem monitoredItem)
    {
        var item = _monitoredItems.FirstOrDefault(monitored => monitored.Type == monitoredItem);
        if (item is null)
        {
            return;
        }

        var previous = item.State;
        item.UpdateItem(item);
        if (item.State == previous)
        {
            return;
        }

        MonitoredItemChanged?.Invoke(item);
        if (item.State == ItemState.Problem && !item.Ignored)
        {
            NewProblem?.Invoke(item);
        }

        CalculateAdvisorScore();
    }

    /// <summary>Sends the items' states to the advisor back end, which scores them.</summary>
    public void CalculateAdvisorScore()
    {
        var states = SecurityAdvisorUtils.GetItemsStates(_monitoredItems);
        _securityAdvisorApi.PostSecurityAdvisorInfo(states).ContinueWith(
            task => _logger.LogWarning(task.Exception, "The advisor score could not be requested."), TaskContinuationOptions.OnlyOnFaulted);
    }

    public SecurityAdvisorEnums.RdpItemState GetRdpMonitoredItemState(string appName) =>
        _cymeTro.GetModel<SecurityAdvisorSettings>().RdpRecognizedApps.Contains(appName)
            ? SecurityAdvisorEnums.RdpItemState.Recognized
            : SecurityAdvisorEnums.RdpItemState.Unknown;

    public Task SetRdpMonitoredItemStateAsync(string appName, SecurityAdvisorEnums.RdpItemState rdpItemState)
    {
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(settings =>
        {
            settings.RdpRecognizedApps.Remove(appName);
            if (rdpItemState == SecurityAdvisorEnums.RdpItemState.Recognized)
            {
                settings.RdpRecognizedApps.Add(appName);
            }
        });
        RdpMonitoredItemStateChanged?.Invoke(appName, rdpItemState);
        UpdateOnDemandState(MonitoredItem.RemoteDesktopPrograms);
        return Task.CompletedTask;
    }

    public async Task<IReadOnlyCollection<InstalledApplication>> GetInstalledRemoteDesktopApplicationsAsync()
    {
        _remoteDesktopApplications = await Task.Run(() => _applicationsScannerService.GetInstalledApplications(PelvaZo.Core.Enums.ApplicationType.RemoteDesktop));
        InstalledRemoteDesktopApplicationsLoaded?.Invoke(_remoteDesktopApplications);
        UpdateOnDemandState(MonitoredItem.RemoteDesktopPrograms);
        return _remoteDesktopApplications;
    }

    private bool HasRecentScan() => _historyService.Reports.Any(report => report.Type == Draberia.Protection.Interop._CCHistoryLogType.CCHistoryLogType_Scan
        && DateTime.UtcNow - report.ReportContent.DetectionDateTime.ToUniversalTime() < s_recentScanAge);

    /// <summary>A problem while webcam monitoring is off; the programs seen using the webcam are counted.</summary>
    private void UpdateWebcamMonitoring(SecurityAdvisorItem item)
    {
        ((WebcamMonitoringAdvisorItem)item).Count = _webcamAccessApps.Count;
        item.State = _webcamMonitoringService.WebcamMonitoring ? ItemState.Ok : ItemState.Problem;
    }

    /// <summary>A problem while monitoring is on and remote desktop programs the user has not recognized are installed.</summary>
    private void UpdateRemoteDesktopPrograms(SecurityAdvisorItem item)
    {
        var recognized = _cymeTro.GetModel<SecurityAdvisorSettings>().RdpRecognizedApps;
        int unknown = _remoteDesktopApplications.Count(application => !recognized.Contains(application.DisplayName));
        ((RemoteDesktopProgramsAdvisorItem)item).Count = unknown;
        item.State = RdpMonitoring && unknown > 0 ? ItemState.Problem : ItemState.Ok;
    }
}
