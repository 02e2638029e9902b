/*
 * Works along two paths. When a report is added, OnReportAdded turns each new scan or block
 * history report into a one-count aggregate entry, stores it through the repository, and updates
 * the last-event times in StatisticalTelemetrySettings through ICymeTro. When the history loads,
 * OnReportsLoadedAsync raises the stored last scan-detection and block times from the whole
 * history. Then, once the push interval has passed, it builds a report from every stored entry
 * plus the quarantine and protected-app counts, sends it, and deletes only the entries that were
 * sent. Configure must run for either path to be hooked up.
 */
using System.Globalization;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Enums;
using PelvaZo.Data.Repositories;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Records each scan and block the history reports as a day's aggregate entry, keeps the times of
/// the last scans, detections and blocks in the statistical telemetry settings, pushes the
/// measurements built from the stored entries when the push interval has passed (the entries sent
/// are then removed), and fetches the machine's trial summary.
/// </summary>
public class StatisticalTelemetryService : IStatisticalTelemetryService
{
    /// <summary>
    /// These four types count as blocks for LastBlockTime, both when loading and when a report is
    /// added. Scans are not among them.
    /// </summary>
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
    private readonly IScanService _scanService;
    private readonly ICleanService _cleanService;
    private readonly IAEService _aeService;
    private readonly IStatisticalTelemetryAggregateEntryRepository _aggregateEntryRepository;

    public StatisticalTelemetryService(ILoggerFactory loggerFactory, IStatisticalTelemetryApi statisticalTelemetryApi, IHistoryService historyService,
        ILicenseService licenseService, ICymeTro cymeTro, IScanService scanService, ICleanService cleanService,
        IAEService aeService, IStatisticalTelemetryAggregateEntryRepository aggregateEntryRepository)
    {
        _logger = loggerFactory.CreateLogger<StatisticalTelemetryService>();
        _statisticalTelemetryApi = statisticalTelemetryApi;
        _historyService = historyService;
        _licenseService = licenseService;
        _cymeTro = cymeTro;
        _scanService = scanService;
        _cleanService = cleanService;
        _aeService = aeService;
        _aggregateEntryRepository = aggregateEntryRepository;
    }

    /// <summary>History loaded before this runs is taken at once.</summary>
    public void Configure()
    {
        // Every later load runs the whole pass again, including the push check.
        _historyService.ReportsLoaded += async () => await OnReportsLoadedAsync();
        _historyService.ReportAdded += OnReportAdded;
        if (_historyService.AreReportsLoaded)
        {
            // The task is not awaited, so Configure returns before the first pass finishes.
            _ = OnReportsLoadedAsync();
        }
    }

    public async Task OnReportsLoadedAsync()
    {
        // Reports without content are skipped, as they are in OnReportAdded.
        var reports = _historyService.Reports.Where(report => report.ReportContent is not null).ToList();
        DateTime LastOf(Func<HistoryReport<ReportSummary>, bool> filter) =>
            reports.Where(filter).Select(report => report.ReportContent.DetectionDateTime).DefaultIfEmpty(DateTime.MinValue).Max();

        // A scan counts here only if it found something. Scans with zero detections leave the
        // detection time alone.
        var lastScanDetection = LastOf(report => report.Type == _CCHistoryLogType.CCHistoryLogType_Scan && report.ReportContent.Detections > 0);
        var lastBlock = LastOf(report => s_blockTypes.Contains(report.Type));
        _cymeTro.AddOrUpdate<StatisticalTelemetrySettings>(settings =>
        {
            // The later of the two times is kept, so loading older history never moves a time
            // backwards. For example, a stored time of 10:00 against a history maximum of 09:00
            // stays 10:00.
            settings.LastScanDetectionTime = lastScanDetection > settings.LastScanDetectionTime ? lastScanDetection : settings.LastScanDetectionTime;
            settings.LastBlockTime = lastBlock > settings.LastBlockTime ? lastBlock : settings.LastBlockTime;
        });

        var pushSettings = _cymeTro.GetModel<StatisticalTelemetrySettings>();
        // If the interval is 86400 seconds and the last push was 20 hours ago, this returns and
        // the entries wait for a later load.
        if (DateTime.UtcNow - pushSettings.LastPushTimestamp < TimeSpan.FromSeconds(pushSettings.DefaultPushIntervalInSeconds))
        {
            return;
        }

        // The list is a snapshot taken before the send. Entries added while the send is awaited
        // are not among the ids removed, so they are sent next time.
        var entries = _aggregateEntryRepository.GetStatisticalTelemetryAggregateEntries().ToList();
        if (await _statisticalTelemetryApi.SendStatisticalReportAsync(CreateReport(pushSettings, entries)))
        {
            _cymeTro.AddOrUpdate<StatisticalTelemetrySettings>(settings => settings.LastPushTimestamp = DateTime.UtcNow);
            // Removal goes by Id, so only entries that were actually in the sent report are
            // deleted.
            var sent = entries.Select(entry => entry.Id).ToList();
            _aggregateEntryRepository.RemoveAggregateEntries(entry => sent.Contains(entry.Id));
        }
        else
        {
            // On failure neither the push time nor the entries change. The same entries, plus any
            // new ones, go into the next attempt.
            _logger.LogWarning("The statistical telemetry report was not sent; it is sent again when the history is next loaded.");
        }
    }

    /// <summary>
    /// The trial summary is fetched by machine id on every call. Nothing here caches it.
    /// </summary>
    public Task<StatisticalTelemetryTrialReport?> FetchTrialSummaryReportDataAsync() =>
        _statisticalTelemetryApi.GetStatisticalTrialSummaryReportAsync(_licenseService.MachineId);

    /// <summary>
    /// A finished scan counts as manual or scheduled (a scheduled scan carries its schedule's
    /// name), with its detections and the files it scanned; a block counts by its kind, a malware
    /// block as PUP, PUM or malware by the prefix of its threat's name.
    /// </summary>
    private void OnReportAdded(HistoryReport<ReportSummary> report)
    {
        if (report.ReportContent is null)
        {
            return;
        }

        var time = report.ReportContent.DetectionDateTime;
        // Every report gets its own entry with a new Guid. The day comes from the report's
        // detection time, and the license state is stored as text. Entries from the same day under
        // different states are therefore grouped apart later.
        var entry = new StatisticalTelemetryAggregateEntry
        {
            Id = Guid.NewGuid(),
            Date = DateOnly.FromDateTime(time),
            LicenseStatePremium = _licenseService.LicenseStatePremium.ToString()
        };
        var detections = report.ReportContent.Detections;
        switch (report.Type)
        {
            case _CCHistoryLogType.CCHistoryLogType_Scan:
                // Whether the scan was scheduled is read from the scan service's active parameters
                // when the report arrives, not from the report itself.
                var scheduled = !string.IsNullOrEmpty(_scanService.GetActiveScanParameters()?.ScheduleScanName);
                entry.ScheduleScansCount = scheduled ? 1 : 0;
                entry.ScheduledScansDetectionCount = scheduled ? detections : 0;
                entry.ManualScansCount = scheduled ? 0 : 1;
                entry.ManualScansDetectionCount = scheduled ? 0 : detections;
                // The scanned-file count is read from the scan service at the moment the report
                // arrives.
                entry.FilesScannedCount = (int)_scanService.TotalScannedItems;
                _cymeTro.AddOrUpdate<StatisticalTelemetrySettings>(settings =>
                {
                    // Here the scan time is written without comparing it to the stored one, unlike
                    // the block time.
                    if (scheduled) settings.LastScheduleScanTime = time;
                    else settings.LastManualScanTime = time;
                    if (detections > 0) settings.LastScanDetectionTime = time;
                });
                break;
            case _CCHistoryLogType.CCHistoryLogType_Malware:
                var name = report.ReportContent.Threats?.FirstOrDefault()?.ThreatName ?? string.Empty;
                // "PUP.Optional.X" gives PUP 1, "PUM.X" gives PUM 1, and "Trojan.X" or an empty
                // name gives malware 1. Exactly one of the three counts is ever 1.
                entry.RtpPupBlocksCount = name.StartsWith("PUP.", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
                entry.RtpPumBlocksCount = name.StartsWith("PUM.", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
                entry.RtpMalwareBlocksCount = 1 - entry.RtpPupBlocksCount - entry.RtpPumBlocksCount;
                break;
            case _CCHistoryLogType.CCHistoryLogType_Exploit:
                entry.ExploitBlocksCount = 1;
                break;
            case _CCHistoryLogType.CCHistoryLogType_Ransom:
                entry.RansomwareBlocksCount = 1;
                break;
            case _CCHistoryLogType.CCHistoryLogType_BlockList:
                entry.WebBlocksCount = 1;
                break;
            default:
                // Any other report type returns without storing an entry or touching any time.
                return;
        }

        if (s_blockTypes.Contains(report.Type))
        {
            // For the four block types, the later of the stored time and the report time is kept.
            _cymeTro.AddOrUpdate<StatisticalTelemetrySettings>(settings => settings.LastBlockTime = time > settings.LastBlockTime ? time : settings.LastBlockTime);
        }

        var maxAge = _cymeTro.GetModel<StatisticalTelemetrySettings>().MaxStorageAgeInDays;
        // The cutoff is today's UTC date minus MaxStorageAgeInDays. With 30, for example, it is
        // the date 30 days back.
        _aggregateEntryRepository.UpdateEntries([entry], DateOnly.FromDateTime(DateTime.UtcNow).AddDays(-maxAge));
    }

    private StatisticalTelemetryReport CreateReport(StatisticalTelemetrySettings settings, List<StatisticalTelemetryAggregateEntry> entries)
    {
        // All four dates go through Timestamp, so a time that was never set is sent as null.
        var report = new StatisticalTelemetryReport
        {
            UserId = _licenseService.UserId,
            DateOfLastManualScan = Timestamp(settings.LastManualScanTime),
            DateOfLastScheduledScan = Timestamp(settings.LastScheduleScanTime),
            LastScanDetectionTimestamp = Timestamp(settings.LastScanDetectionTime),
            LastBlockTimestamp = Timestamp(settings.LastBlockTime),
            ItemsInQuarantineCount = _cleanService.GetQuarantineItems()?.Length ?? 0
        };
        // The apps exploit protection shields: the ones it comes with, and the ones the user added.
        var shielded = _aeService.GetProtectedAppIDs().Select(_aeService.GetProtectedApp).Where(app => app.Shielded).ToList();
        // Only shielded apps are counted. Those with UserApp false count as default and those with
        // UserApp true as custom.
        report.RtpDefaultAppsProtectedCount = shielded.Count(app => !app.UserApp);
        report.RtpCustomAppsProtectedCount = shielded.Count(app => app.UserApp);

        // The entries of a day and licence state, grouped once for every measurement.
        var days = entries.GroupBy(entry => (entry.Date, entry.LicenseStatePremium)).OrderBy(day => day.Key.Date).ToList();
        // Every measurement walks the same groups, ordered by date.
        AddDaily(report.ManualScansRun, MeasurementName.ManualScansRun, entry => entry.ManualScansCount);
        AddDaily(report.ScheduleScansRun, MeasurementName.ScheduleScansRun, entry => entry.ScheduleScansCount);
        AddDaily(report.ManualScanDetections, MeasurementName.ManualScanDetections, entry => entry.ManualScansDetectionCount);
        AddDaily(report.ScheduledScanDetections, MeasurementName.ScheduledScanDetections, entry => entry.ScheduledScansDetectionCount);
        AddDaily(report.WebBlocks, MeasurementName.WebBlocks, entry => entry.WebBlocksCount);
        AddDaily(report.RansomwareBlocks, MeasurementName.RansomwareBlocks, entry => entry.RansomwareBlocksCount);
        AddDaily(report.ExploitBlocks, MeasurementName.ExploitBlocks, entry => entry.ExploitBlocksCount);
        AddDaily(report.RtpMalwareBlocks, MeasurementName.RtpMalwareBlocks, entry => entry.RtpMalwareBlocksCount);
        AddDaily(report.RtpPupBlocks, MeasurementName.RtpPupBlocks, entry => entry.RtpPupBlocksCount);
        AddDaily(report.RtpPumBlocks, MeasurementName.RtpPumBlocks, entry => entry.RtpPumBlocksCount);
        AddDaily(report.FilesScanned, MeasurementName.FilesScanned, entry => entry.FilesScannedCount);
        AddDaily(report.TrustedAdvisorIssuesReported, MeasurementName.TrustedAdvisorIssuesReported, entry => entry.TrustedAdvisorIssuesReportedCount);
        AddDaily(report.TrustedAdvisorIssuesResolved, MeasurementName.TrustedAdvisorIssuesResolved, entry => entry.TrustedAdvisorIssuesResolvedCount);
        AddDaily(report.ProcessesMonitored, MeasurementName.ProcessesMonitored, entry => entry.ProcessesMonitoredCount);
        return report;

        // One measurement a day and licence state: the day's entries summed, days without any left out.
        void AddDaily(IList<StatisticalTelemetryDailyMeasurement> list, MeasurementName name, Func<StatisticalTelemetryAggregateEntry, int> value)
        {
            foreach (var day in days)
            {
                // A day holding entries with counts 1, 1 and 0 gives 2. A sum of 0 adds no
                // measurement.
                var sum = day.Sum(value);
                if (sum > 0)
                {
                    // The measurement takes the Id of the group's first stored entry.
                    list.Add(new StatisticalTelemetryDailyMeasurement { Name = name, Date = day.Key.Date, Value = sum, Id = day.First().Id, LicenseStatePremium = day.Key.LicenseStatePremium });
                }
            }
        }
    }

    /// <summary>A time that has not happened yet (DateTime.MinValue) is sent as none.</summary>
    private static string Timestamp(DateTime time) =>
        time == DateTime.MinValue ? null : time.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
}
