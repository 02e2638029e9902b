/*
 * Counts recent detections from local history reports and fetches global counts from a server,
 * returning both as DetectionOverviewData. Local data comes from IHistoryService.Reports: every
 * query first passes FilterInvalidReports, then groups or filters by log type and threat name
 * prefix. Any report added or removed triggers a full recount that is pushed through
 * LocalDetectionsChanged. Global data is one HTTP GET to the address supplied by
 * IEnvironmentService, and any failure falls back to an empty result instead of throwing.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using PelvaZo.Core.Abstractions;
using PelvaZo.Enums;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Draberia.Protection.Interop;
using GlobalOverviewData = PelvaZo.Services.GlobalOverviewData;

namespace PelvaZo.Services;

public class DetectionOverviewService : IDetectionOverviewService
{
    private readonly ILogger _logger;
    private readonly IEnvironmentService _environmentService;
    private readonly IHistoryService _historyService;
    private readonly HttpClient _httpClient;
    /// <summary>
    /// Age limit in days used by FilterInvalidReports; reports older than this are left out of
    /// every count and list.
    /// </summary>
    private const int REPORT_DAYS_COUNT = 30;

    public DetectionOverviewService(ILoggerFactory loggerFactory,
        IEnvironmentService environmentService,
        IHistoryService historyService,
        HttpClient httpClient)
    {
        _logger = loggerFactory.CreateLogger<DetectionOverviewService>();
        _environmentService = environmentService;
        _historyService = historyService;
        _httpClient = httpClient;

        // The argument from the history event is ignored; any add or remove triggers a full
        // recount from Reports.
        _historyService.ReportAdded += _ => OnReportsChanged();
        _historyService.ReportRemoved += _ => OnReportsChanged();
    }

    public event Action<DetectionOverviewData>? LocalDetectionsChanged;

    public DetectionOverviewData GetLocalData()
    {
        return ComputeDetectionOverviewData();
    }

    /* Detection list is sorted in descending chronological order */
    public IEnumerable<HistoryReport<ReportSummary>> GetReportsForDetectionType(DetectionOverviewType type)
    {
        // Each branch is a deferred query over Reports, so it is re-evaluated on every
        // enumeration. Threats[0] cannot go out of range because FilterInvalidReports runs first
        // and rejects empty Threats. PUP and Malware compare a nullable result with == true and ==
        // false, so a malware report whose first threat has a null name lands in neither list. Any
        // type not listed returns all valid reports.
        return type switch
        {
            DetectionOverviewType.Exploits =>
                _historyService.Reports.Where(FilterInvalidReports)
                    .OrderByDescending(x => x.ReportContent.DetectionDateTime)
                    .Where(x => x.Type == _CCHistoryLogType.CCHistoryLogType_Exploit),
            DetectionOverviewType.PUPs =>
                _historyService.Reports.Where(FilterInvalidReports)
                    .OrderByDescending(x => x.ReportContent.DetectionDateTime)
                    .Where(x => x.Type == _CCHistoryLogType.CCHistoryLogType_Malware && x.ReportContent.Threats[0]?.ThreatName?.StartsWith("PUP") == true),
            DetectionOverviewType.PUM =>
                _historyService.Reports.Where(FilterInvalidReports)
                    .OrderByDescending(x => x.ReportContent.DetectionDateTime)
                    .Where(x => x.Type == _CCHistoryLogType.CCHistoryLogType_Scan && x.ReportContent.Threats[0]?.ThreatName?.StartsWith("PUM") == true),
            DetectionOverviewType.Website =>
                _historyService.Reports.Where(FilterInvalidReports)
                    .OrderByDescending(x => x.ReportContent.DetectionDateTime)
                    .Where(x => x.Type == _CCHistoryLogType.CCHistoryLogType_BlockList),
            DetectionOverviewType.Ransomware =>
                _historyService.Reports.Where(FilterInvalidReports)
                    .OrderByDescending(x => x.ReportContent.DetectionDateTime)
                    .Where(x => x.Type == _CCHistoryLogType.CCHistoryLogType_Ransom),
            DetectionOverviewType.Malware =>
                _historyService.Reports.Where(FilterInvalidReports)
                    .OrderByDescending(x => x.ReportContent.DetectionDateTime)
                    .Where(x => x.Type == _CCHistoryLogType.CCHistoryLogType_Malware && x.ReportContent.Threats[0]?.ThreatName?.StartsWith("PUP") == false),
            _ => _historyService.Reports.Where(FilterInvalidReports)
                .OrderByDescending(x => x.ReportContent.DetectionDateTime),
        };
    }

    public async Task<DetectionOverviewData> GetGlobalDataAsync()
    {
        // Server counts map onto the overview, with MalwareAndPups filling MalwareCount. PUPCount
        // and PUMCount are not set here.
        var data = await GetGlobalDataFromServerAsync();
        return new DetectionOverviewData
        {
            ExploitCount = data.Exploits,
            RansomwareCount = data.Ransomware,
            WebCount = data.MaliciousSites,
            MalwareCount = data.MalwareAndPups,
            BGAdsCount = 0,
            BGScamCount = 0,
            BGTrackerCount = 0
        };
    }

    private async Task<GlobalOverviewData> GetGlobalDataFromServerAsync()
    {
        var baseUrl = _environmentService.GlobalDetectionCountsURL;
        try
        {
            var response = await _httpClient.GetAsync(baseUrl);
            response.EnsureSuccessStatusCode(); // This will throw HttpRequestException if not successful

            var json = await response.Content.ReadAsStringAsync();
            // Case-insensitive matching lets JSON property names differ in case from
            // GlobalOverviewData's properties.
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            var result = JsonSerializer.Deserialize<GlobalOverviewData>(json, options);
            return result!;
        }
        catch (HttpRequestException httpEx)
        {
            // StatusCode is null when the request failed before any response arrived, such as on a
            // connection error.
            _logger.Warning(httpEx, $"{httpEx.StatusCode}");
        }
        catch (TaskCanceledException cancelEx)
        {
            _logger.Warning(cancelEx, "");
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "");
        }

        // This is the fallback for every caught failure, including timeouts surfacing as
        // TaskCanceledException and malformed JSON, so GetGlobalDataAsync then reports whatever
        // counts a new GlobalOverviewData holds.
        return new GlobalOverviewData();
    }

    private DetectionOverviewData ComputeDetectionOverviewData()
    {
        // Reports are filtered and grouped once, so each count below is a lookup.
        // GetValueOrDefault with an empty sequence makes an absent type count as 0.
        var reportsByType = _historyService.Reports
            .Where(FilterInvalidReports)
            .GroupBy(x => x.Type)
            .ToDictionary(x => x.Key, x => x.AsEnumerable());

        var threatNames = reportsByType.GetValueOrDefault(_CCHistoryLogType.CCHistoryLogType_Malware, Enumerable.Empty<HistoryReport<ReportSummary>>())
            .Select(x => x.ReportContent.Threats[0].ThreatName)
            .ToList();

        // Example: malware names PUP.Optional.A, Trojan.B and null give pupCount 1 and
        // malwareCount 1; the null name fails both tests because null?.StartsWith yields null.
        var pupCount = threatNames.Where(x => x?.StartsWith("PUP") == true).Aggregate<string, ulong>(0, (current, _) => current + 1);
        var malwareCount = threatNames.Where(x => x?.StartsWith("PUP") == false).Aggregate<string, ulong>(0, (current, _) => current + 1);

        return new DetectionOverviewData
        {
            RansomwareCount = reportsByType.GetValueOrDefault(_CCHistoryLogType.CCHistoryLogType_Ransom, Enumerable.Empty<HistoryReport<ReportSummary>>())
                .Aggregate<HistoryReport<ReportSummary>, ulong>(0, (current, _) => current + 1),
            WebCount = reportsByType.GetValueOrDefault(_CCHistoryLogType.CCHistoryLogType_BlockList, Enumerable.Empty<HistoryReport<ReportSummary>>())
                .Aggregate<HistoryReport<ReportSummary>, ulong>(0, (current, _) => current + 1),
            ExploitCount = reportsByType.GetValueOrDefault(_CCHistoryLogType.CCHistoryLogType_Exploit, Enumerable.Empty<HistoryReport<ReportSummary>>())
                .Aggregate<HistoryReport<ReportSummary>, ulong>(0, (current, _) => current + 1),
            PUPCount = pupCount,
            PUMCount = reportsByType.GetValueOrDefault(_CCHistoryLogType.CCHistoryLogType_Scan, Enumerable.Empty<HistoryReport<ReportSummary>>())
                .Where(x => x.ReportContent.Threats.FirstOrDefault()?.ThreatName?.StartsWith("PUM") == true)
                .Aggregate<HistoryReport<ReportSummary>, ulong>(0, (current, _) => current + 1),
            MalwareCount = malwareCount,
            BGAdsCount = 0,
            BGScamCount = 0,
            BGTrackerCount = 0
        };
    }

    private bool FilterInvalidReports(HistoryReport<ReportSummary> reportEntry)
    {
        // The null-conditional also covers a null entry, so the '!' below is only reached with a
        // non-null entry.
        var report = reportEntry?.ReportContent;
        if (report is null)
            return false;

        // Threats?.Length > 0 is false for null Threats, because a lifted comparison with null is
        // false. OS entries are always excluded.
        if (reportEntry!.Type != _CCHistoryLogType.CCHistoryLogType_OS &&
            report.Detections > 0 &&
            report.Threats?.Length > 0)
        {
            // The limit is inclusive: a report exactly 30 days old is kept and one 31 days old is
            // dropped. A future DetectionDateTime gives a negative span and is kept.
            return DateTime.UtcNow - report.DetectionDateTime <= TimeSpan.FromDays(REPORT_DAYS_COUNT);
        }

        return false;
    }

    private void OnReportsChanged()
    {
        // Runs on whichever thread raised the history event, and recounts from scratch rather than
        // adjusting the previous counts.
        LocalDetectionsChanged?.Invoke(ComputeDetectionOverviewData());
    }
}
