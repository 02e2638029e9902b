/*
 * Builds, caches and stores a summary of the previous calendar month's security activity, and
 * decides whether that summary may be shown to the user. Configure either generates the report at
 * once or subscribes to the history service's load event and generates it once reports are loaded.
 * Generation first reuses a stored report for that month. Otherwise it sums detections,
 * quarantined items and scanned objects from full-UI and scheduled scan reports, counts resolved
 * advisor issues, saves the result and prunes old stored months. The cached report and the
 * MonthlyReportReady flag are the shared state that readers depend on.
 */
using Draberia.Protection.Interop;
using PelvaZo.Data.Repositories;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services;

public class MonthlySummaryReportService : IMonthlySummaryReportService
{
    /// <summary>
    /// Passed to the repository cleanup together with the just-computed month, so the retention
    /// window is counted back from that month rather than from today.
    /// </summary>
    private const int MAX_RETAINED_MONTHS = 13; // Keep current month + 12 previous months
    /// <summary>
    /// Compared against fractional days, so an install 13.9 days old is still rejected.
    /// </summary>
    private const int MIN_DAYS_SINCE_INSTALL = 14; // Minimum days since installation to show monthly summary

    private readonly IHistoryService _historyService;
    private readonly IAdvisorRepository _advisorRepository;
    private readonly IMonthlySummaryReportRepository _monthlySummaryReportRepository;
    private readonly IDateTimeService _dateTimeService;
    private readonly ILicenseService _licenseService;
    private readonly ICymeTro _cymeTro;
    private readonly ICustomizationService _customizationService;
    private readonly IRegistryService _registryService;
    private readonly ILogger _logger;

    /// <summary>
    /// Stays null until a generation attempt succeeds, so GetPreviousMonthReport returns null
    /// before loading finishes or after a failed attempt.
    /// </summary>
    private MonthlySummaryReport? _cachedReport;
    private bool _monthlyReportReady;

    public event Action<bool>? MonthlyReportReadyChanged;

    public bool MonthlyReportReady
    {
        get => _monthlyReportReady;
        // The event fires on every assignment, even if the value is unchanged; the code here only
        // ever assigns true.
        private set
        {
            _monthlyReportReady = value;
            MonthlyReportReadyChanged?.Invoke(value);
        }
    }

    public string? PendingNavigationSource { get; set; }

    public MonthlySummaryReportService(
        IHistoryService historyService,
        IAdvisorRepository advisorRepository,
        IMonthlySummaryReportRepository monthlySummaryReportRepository,
        IDateTimeService dateTimeService,
        ILicenseService licenseService,
        ICymeTro cymeTro,
        ICustomizationService customizationService,
        IRegistryService registryService,
        ILoggerFactory loggerFactory)
    {
        _historyService = historyService;
        _advisorRepository = advisorRepository;
        _monthlySummaryReportRepository = monthlySummaryReportRepository;
        _dateTimeService = dateTimeService;
        _licenseService = licenseService;
        _cymeTro = cymeTro;
        _customizationService = customizationService;
        _registryService = registryService;
        _logger = loggerFactory.CreateLogger<MonthlySummaryReportService>();
    }

    public async Task Configure()
    {
        // When reports are already loaded, generation is awaited inline, so Configure completes
        // only after the report is ready or its failure has been logged.
        if (_historyService.AreReportsLoaded)
        {
            await GenerateReportAsync();
        }
        else
        {
            _historyService.ReportsLoaded += OnReportsLoaded;
        }

        _logger.LogInformation("MonthlySummaryReportService configured.");
    }

    public MonthlySummaryReport? GetPreviousMonthReport()
    {
        return _cachedReport;
    }

    /// <summary>
    /// Returns true only when the install time is readable, at least 14 days have passed, both
    /// licenses are installed, the dialog has not been shown in the current UTC month, and the
    /// notification customization is present.
    /// </summary>
    public bool CanShowMonthlySummary()
    {
        // Minimum days check
        DateTime? installTime = _registryService.GetInstallTime();
        if (!installTime.HasValue)
        {
            _logger.LogWarning("Failed to read install time from registry. Skipping showing monthly summary.");
            return false;
        }
        double daysSinceInstall = (_dateTimeService.UtcNow - installTime.Value).TotalDays;
        if (daysSinceInstall < MIN_DAYS_SINCE_INSTALL)
        {
            _logger.LogInformation("User is not eligible for monthly summary because the product was installed {DaysSinceInstall:F1} days ago, which is less than the required {MIN_DAYS_SINCE_INSTALL} days.", daysSinceInstall,
                MIN_DAYS_SINCE_INSTALL);
            return false;
        }
        bool isPremiumUserEligible = _licenseService.LicenseStatePremium == _LicenseStateEnum.LICENSE_STATE_INSTALLED &&
                                     _licenseService.LicenseStatePrivacy == _LicenseStateEnum.LICENSE_STATE_INSTALLED;
        DateTime lastShown = _cymeTro.GetModel<ApplicationSettings>().MonthlySummaryDialogLastShown;
        DateTime now = _dateTimeService.UtcNow;
        // The year is compared as well, so the same month number in a different year still counts
        // as not shown.
        bool notShownThisMonth = lastShown.Month != now.Month || lastShown.Year != now.Year;
        bool isUiTeamCustomization = _customizationService.GetCustomizations(CustomizableModule.NotificationCenter)
                                                          .Contains(CustomizationType.NegativeNotificationEnabled);
        return isPremiumUserEligible && notShownThisMonth && isUiTeamCustomization;
    }

    private void OnReportsLoaded()
    {
        // Unsubscribing first makes the handler run at most once per subscription.
        _historyService.ReportsLoaded -= OnReportsLoaded;
        // Fire-and-forget on the thread pool; GenerateReportAsync catches its own exceptions, so
        // none escape unobserved.
        _ = Task.Run(GenerateReportAsync);
    }

    private async Task GenerateReportAsync()
    {
        // Any failure is only logged; MonthlyReportReady is left unchanged and _cachedReport keeps
        // its prior value.
        try
        {
            (int year, int month) = GetPreviousMonth();

            MonthlySummaryReport? persistedReport = _monthlySummaryReportRepository.GetReport(year, month);
            // A stored report for the month is reused as is, and the cleanup step is skipped on
            // this path.
            if (persistedReport != null)
            {
                _cachedReport = persistedReport;
                MonthlyReportReady = true;
                return;
            }

            MonthlySummaryReport report = await ComputeReportAsync(year, month);
            _monthlySummaryReportRepository.SaveReport(report);
            _cachedReport = report;

            _logger.LogInformation("Generated monthly summary report for {Year}-{Month}: Threats={Threats}, Quarantined={Quarantined}, FilesScanned={FilesScanned}, IssuesResolved={IssuesResolved}", year, month,
                report.ThreatsDetected,
                report.ItemsQuarantined, report.FilesScanned, report.IssuesResolved);

            // Readiness is signalled before cleanup, so a cleanup exception is logged but does not
            // undo readiness.
            MonthlyReportReady = true;

            // Cleanup old reports
            _monthlySummaryReportRepository.RemoveReportsOlderThan(year, month, MAX_RETAINED_MONTHS);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to generate monthly summary report");
        }
    }

    private async Task<MonthlySummaryReport> ComputeReportAsync(int year, int month)
    {
        // The range is half-open, from the start of the month up to but excluding the start of the
        // next one. For month 12, the end falls on month 1 of the following year.
        var monthStartUtc = new DateTime(year, month, 1, 0, 0, 0, DateTimeKind.Utc);
        var monthEndUtc = monthStartUtc.AddMonths(1);

        // Compute quarantine, threat and scan counters.
        // Only the "Security Scans" tray Options (Full and Scheduled) feed these counters — Hyper Scans
        // are excluded by design.
        List<HistoryReport<ReportDetails>> scanReportDetails = await GetScanReportDetailsForMonth(monthStartUtc, monthEndUtc);
        // Reports with null content or null source details contribute 0 to each sum.
        int threatsDetected = scanReportDetails.Sum(r => r.ReportContent?.Detections ?? 0);
        int itemsQuarantined = scanReportDetails.Sum(r => r.ReportContent?.ObjectsQuarantined ?? 0);
        int filesScanned = scanReportDetails.Sum(r => r.ReportContent?.SourceDetails?.ObjectsScanned ?? 0);

        // Compute issues resolved via advisor status transitions
        int issuesResolved = ComputeIssuesResolved(monthStartUtc, monthEndUtc);

        return new MonthlySummaryReport()
        {
            Id = Guid.NewGuid(),
            Year = year,
            Month = month,
            ThreatsDetected = threatsDetected,
            ItemsQuarantined = itemsQuarantined,
            FilesScanned = filesScanned,
            IssuesResolved = issuesResolved,
            ComputedAt = _dateTimeService.UtcNow
        };
    }

    private async Task<List<HistoryReport<ReportDetails>>> GetScanReportDetailsForMonth(DateTime monthStartUtc, DateTime monthEndUtc)
    {
        // Excludes Hyper Scans by filtering ReportDetails.ClientType to full UI scans (fullUIScan) and
        // scheduled scans (scheduledScan).
        var scanReportDetails = new List<HistoryReport<ReportDetails>>();
        // Every summary is enumerated. Details are fetched, one awaited call each, only for scan
        // summaries that fall inside the month.
        await foreach (HistoryReport<ReportSummary> summary in _historyService.GetReportSummariesAsync())
        {
            if (summary.Type != _CCHistoryLogType.HISTORY_LOGTYPE_SCANS)
            {
                continue;
            }

            // Summaries with no DetectionDateTime are skipped, because they cannot be placed in
            // the month.
            if (summary.ReportContent?.DetectionDateTime is not { } detectionDateTime ||
                detectionDateTime < monthStartUtc ||
                detectionDateTime >= monthEndUtc)
            {
                continue;
            }

            HistoryReport<ReportDetails>? details = await _historyService.GetReportDetailsAsync(summary.FilePath);
            // Null details, and any client type other than the two listed, are dropped.
            if (details?.ReportContent is { ClientType: "fullUIScan" or "scheduledScan" })
            {
                scanReportDetails.Add(details);
            }
        }

        return scanReportDetails;
    }

    private int ComputeIssuesResolved(DateTime monthStartUtc, DateTime monthEndUtc)
    {
        // Get advisor history records within the month range, ordered by timestamp
        IOrderedEnumerable<AdvisorHistory> monthHistory = _advisorRepository.GetAdvisorHistory(
                h => h.Timestamp >= monthStartUtc && h.Timestamp < monthEndUtc)
            .OrderBy(h => h.Timestamp);

        // Get last record before month start to determine initial state
        AdvisorHistory? lastBeforeMonth = _advisorRepository.GetAdvisorHistory(
                h => h.Timestamp < monthStartUtc)
            .OrderByDescending(h => h.Timestamp)
            .FirstOrDefault();

        // The helper receives the month's records in timestamp order plus the latest earlier
        // record as the starting state. That starting record is null when there is no earlier
        // history.
        return AdvisorTransitionHelper.GetCountResolvedItems(monthHistory, lastBeforeMonth);
    }

    private (int Year, int Month) GetPreviousMonth()
    {
        // When run in January, this yields December of the previous year. AddMonths clamps the
        // day, for example the 31st becomes the last day of a shorter month, so the month value is
        // still correct.
        DateTime previousMonth = _dateTimeService.UtcNow.AddMonths(-1);
        return (previousMonth.Year, previousMonth.Month);
    }
}
