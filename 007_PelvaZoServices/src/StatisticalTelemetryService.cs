using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Keeps the times of the last detections from the history in the statistical telemetry settings
/// once the history is loaded, pushes the statistical report when its interval has passed, and
/// fetches the machine's trial summary.
/// </summary>
public class StatisticalTelemetryService : IStatisticalTelemetryService
{
    private static readonly _CCHistoryLogType[] s_blockTypes =
    [
        _CCHistoryLogType.CCHistoryLogType_Malware,
        _CCHistoryLogType.CCHistoryLogType_Exploit,
        _CCHistoryLogType.CCHistoryLogType_Ransom,
        _CCHistoryLogType.CCHistoryLogType_BlockList,
    ];

    private readonly ILogger _logger;
    private readonly IStatisticalTelemetryApi _statisticalTelemetryApi;
    private readonly IHistoryService _historyService;
    private readonly ILicenseService _licenseService;
    private readonly ICymeTro _cymeTro;

    public StatisticalTelemetryService(ILoggerFactory loggerFactory, IStatisticalTelemetryApi statisticalTelemetryApi, IHistoryService historyService,
        ILicenseService licenseService, ICymeTro cymeTro)
    {
        _logger = loggerFactory.CreateLogger<StatisticalTelemetryService>();
        _statisticalTelemetryApi = statisticalTelemetryApi;
        _historyService = historyService;
        _licenseService = licenseService;
        _cymeTro = cymeTro;
    }

    /// <summary>History loaded before this runs is taken at once.</summary>
    public void Configure()
    {
        _historyService.ReportsLoaded += async () => await OnReportsLoadedAsync();
        if (_historyService.AreReportsLoaded)
        {
            _ = OnReportsLoadedAsync();
        }
    }

    public async Task OnReportsLoadedAsync()
    {
        var reports = _historyService.Reports.Where(report => report.ReportContent is not null).ToList();
        DateTime LastOf(Func<HistoryReport<ReportSummary>, bool> filter) =>
            reports.Where(filter).Select(report => report.ReportContent.DetectionDateTime).DefaultIfEmpty(DateTime.MinValue).Max();

        var lastScanDetection = LastOf(report => report.Type == _CCHistoryLogType.CCHistoryLogType_Scan && report.ReportContent.Detections > 0);
        var lastBlock = LastOf(report => s_blockTypes.Contains(report.Type));
        _cymeTro.AddOrUpdate<StatisticalTelemetrySettings>(settings =>
        {
            settings.LastScanDetectionTime = lastScanDetection > settings.LastScanDetectionTime ? lastScanDetection : settings.LastScanDetectionTime;
            settings.LastBlockTime = lastBlock > settings.LastBlockTime ? lastBlock : settings.LastBlockTime;
        });

        var pushSettings = _cymeTro.GetModel<StatisticalTelemetrySettings>();
        if (DateTime.UtcNow - pushSettings.LastPushTimestamp < TimeSpan.FromSeconds(pushSettings.DefaultPushIntervalInSeconds))
        {
            return;
        }

        if (await _statisticalTelemetryApi.SendStatisticalReportAsync(new StatisticalTelemetryReport { UserId = _licenseService.UserId }))
        {
            _cymeTro.AddOrUpdate<StatisticalTelemetrySettings>(settings => settings.LastPushTimestamp = DateTime.UtcNow);
        }
        else
        {
            _logger.LogWarning("The statistical telemetry report was not sent; it is sent again when the history is next loaded.");
        }
    }

    public Task<StatisticalTelemetryTrialReport?> FetchTrialSummaryReportDataAsync() =>
        _statisticalTelemetryApi.GetStatisticalTrialSummaryReportAsync(_licenseService.MachineId);
}
