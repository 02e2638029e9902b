/*
 * Keeps report summaries keyed by file path, plus a map from log id to file path, because removal
 * events carry only the id. The remediation controller arrives through a service context event;
 * until then, loading and deletion do nothing. LoadReportsAsync fills both maps, the add and
 * remove handlers keep them current and raise per-report events, and every change is followed by a
 * fresh detection total. Both maps are touched only under _sync.
 */
using System.Runtime.CompilerServices;
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;

namespace PelvaZo.Services;

/// <summary>
/// The reports of the clean controller's history log (scans, real-time detections, ...): loaded
/// as summaries, kept up to date from the controller's history events, read in detail and deleted
/// through the controller.
/// </summary>
public class HistoryService : IHistoryService
{
    private readonly ILogger _logger;
    private readonly IHistoryReportParserService _parser;
    private readonly object _sync = new();
    private readonly Dictionary<string, HistoryReport<ReportSummary>> _reports = new();
    private readonly Dictionary<string, string> _filesByLogId = new();
    /// <summary>
    /// Set only when a context for the remediation controller is created; a later such context
    /// replaces it.
    /// </summary>
    private ICleanControllerX? _cleanController;

    public HistoryService(IValreTec valreTec, IHistoryReportParserService historyReportParserService, ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<HistoryService>();
        _parser = historyReportParserService;
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
    }

    public event Action<long>? DetectionCountChanged;
    public event Action? ReportsLoaded;
    public event Action<HistoryReport<ReportSummary>>? ReportAdded;
    public event Action<HistoryReport<ReportSummary>>? ReportRemoved;
    public event Action<HistoryReport<ReportSummary>>? ReportUpdated;

    /// <summary>Newest first, as the history lists put a later report's rows on top.</summary>
    public IEnumerable<HistoryReport<ReportSummary>> Reports
    {
        get
        {
            lock (_sync)
            {
                // Reports without content sort as null, after all dated ones.
                return _reports.Values.OrderByDescending(report => report.ReportContent?.DetectionDateTime).ToList();
            }
        }
    }

    public bool AreReportsLoaded { get; private set; }

    public int DetectionsCount
    {
        get
        {
            lock (_sync)
            {
                // Reports without content count as 0 detections.
                return _reports.Values.Sum(report => report.ReportContent?.Detections ?? 0);
            }
        }
    }

    public async Task LoadReportsAsync(CancellationToken cancellationToken = default)
    {
        // Read once into a local, so a controller swapped in midway doesn't change the source of
        // this load.
        var cleanController = _cleanController;
        if (cleanController is null)
        {
            _logger.LogWarning("History reports can't be loaded before the clean controller is connected.");
            return;
        }

        foreach (var entry in cleanController.GetHistoryEntries())
        {
            var report = await _parser.ParseReportSummaryAsync(entry.FilePath, cancellationToken);
            // Entries that fail to parse are skipped. The rest are written by file path, so a
            // reload overwrites entries instead of duplicating them.
            if (report is not null)
            {
                lock (_sync)
                {
                    _reports[entry.FilePath] = report;
                    _filesByLogId[entry.LogID] = entry.FilePath;
                }
            }
        }

        // Set even when nothing parsed, so GetReportSummariesAsync won't load again. It is not set
        // when there was no controller, so the next enumeration retries.
        AreReportsLoaded = true;
        ReportsLoaded?.Invoke();
        DetectionCountChanged?.Invoke(DetectionsCount);
    }

    public async IAsyncEnumerable<HistoryReport<ReportSummary>> GetReportSummariesAsync([EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        if (!AreReportsLoaded)
        {
            await LoadReportsAsync(cancellationToken);
        }

        // Reports is a sorted copy, so changes made during enumeration don't affect this loop.
        foreach (var report in Reports)
        {
            cancellationToken.ThrowIfCancellationRequested();
            yield return report;
        }
    }

    /// <summary>
    /// These two methods parse the file directly and neither read nor update the cached summaries.
    /// </summary>
    public Task<HistoryReport<ReportSummary>> GetReportSummaryAsync(string fileName, CancellationToken cancellationToken = default) =>
        _parser.ParseReportSummaryAsync(fileName, cancellationToken);

    public Task<HistoryReport<ReportDetails>> GetReportDetailsAsync(string fileName, CancellationToken cancellationToken = default) =>
        _parser.ParseReportDetailsAsync(fileName, cancellationToken);

    /// <summary>The report leaves the list when the controller reports the log removed.</summary>
    public void DeleteReport(string fileName)
    {
        try
        {
            // With no controller, this does nothing and logs nothing.
            _cleanController?.DeleteHistoryLog(fileName);
        }
        catch (Exception ex) when (ex is System.Runtime.InteropServices.COMException or ArgumentException)
        {
            _logger.LogWarning(ex, "Could not delete the history report {FileName}.", fileName);
        }
    }

    private void OnNewServiceContextCreated(IResolverContext? resolverContext, _ControllerId controllerId)
    {
        // Only the remediation controller's context is used; every other controller id is ignored.
        if (controllerId != _ControllerId.CID_Remediation || resolverContext is null)
        {
            return;
        }

        _cleanController = resolverContext.Resolve<ICleanControllerX>();
        _cleanController.HistoryLogAdded += OnHistoryLogAdded;
        _cleanController.HistoryLogRemoved += OnHistoryLogRemoved;
    }

    /// <summary>A log written again under an id already listed updates its report.</summary>
    private async void OnHistoryLogAdded(_CCHistoryLogType logType, DateTime logTime, string logDetection, string logDescription)
    {
        // The event carries the log id as logDetection, so the entry is looked up again for its
        // file path. An unknown id or a missing controller yields a default entry with no path,
        // and nothing happens.
        var entry = _cleanController?.GetHistoryEntries().FirstOrDefault(logged => logged.LogID == logDetection) ?? default;
        var report = entry.FilePath is null ? null : await _parser.ParseReportSummaryAsync(entry.FilePath);
        if (report is null)
        {
            return;
        }

        bool known;
        lock (_sync)
        {
            // known, taken under the lock before the overwrite, decides whether ReportUpdated or
            // ReportAdded is raised.
            known = _reports.ContainsKey(entry.FilePath);
            _reports[entry.FilePath] = report;
            _filesByLogId[logDetection] = entry.FilePath;
        }

        (known ? ReportUpdated : ReportAdded)?.Invoke(report);
        DetectionCountChanged?.Invoke(DetectionsCount);
    }

    private void OnHistoryLogRemoved(string logTime, string logDetection)
    {
        HistoryReport<ReportSummary>? report = null;
        lock (_sync)
        {
            // Only ids recorded by a load or an add can be removed; an unknown id raises nothing.
            if (_filesByLogId.Remove(logDetection, out string? fileName))
            {
                _reports.Remove(fileName, out report);
            }
        }

        if (report is not null)
        {
            ReportRemoved?.Invoke(report);
            DetectionCountChanged?.Invoke(DetectionsCount);
        }
    }
}
