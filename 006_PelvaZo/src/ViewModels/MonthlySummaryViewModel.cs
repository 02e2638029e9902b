/*
 * Drives a monthly summary dialog shown through Prism region navigation. On each navigation in, it
 * picks a telemetry source, logs that the dialog was shown, stamps the show time into the
 * application settings and rebuilds the insight cards. Cards are filled in priority order: last
 * month's report stats, then the protection score, then recommendations, with one shared cap.
 * Because the recommendation step fills any remaining slots, the dialog always ends up with
 * exactly three cards. Three commands either open a purchase page in the browser or close the
 * modal through a published event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class MonthlySummaryViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IOSFacilities _osFacilities;
    private readonly ICartUrlService _cartUrlService;
    private readonly ICymeTro _cymeTro;
    private readonly IMonthlySummaryReportService _monthlySummaryReportService;
    private readonly IScanService _scanService;
    private readonly IMonthlyScanService _monthlyScanService;
    private readonly IDateTimeService _dateTimeService;
    private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
    private DelegateCommand<string> _seeProtectionPlansCommand;
    private DelegateCommand<string> _maybeLaterCommand;
    private DelegateCommand<string> _closeCommand;
    /// <summary>
    /// Replaced as a whole by BuildInsights rather than edited in place, so the bound view gets one
    /// change notification per build.
    /// </summary>
    private ObservableCollection<MonthlySummaryInsight> _insights;
    /// <summary>
    /// Reset on every OnNavigatedTo and read only there, for the show event.
    /// </summary>
    private string _navigationSource;
    /// <summary>
    /// Cap shared by every card-building step; each add after the first checks the current count
    /// against it.
    /// </summary>
    private const int MAX_INSIGHTS = 3;
    /// <summary>
    /// Inclusive lower bound for the files-scanned card: 10,000 files shows the card, 9,999 does
    /// not.
    /// </summary>
    private const int FILES_SCANNED_THRESHOLD = 10_000;
    /// <summary>
    /// Inclusive score bound: a score of 80 adds the score card, 79 leaves the slot for
    /// recommendations.
    /// </summary>
    private const int PROTECTION_SCORE_THRESHOLD = 80;

    /// <summary>
    /// Used as the Content of the show and close events and as the prefix of the cart event's
    /// Source.
    /// </summary>
    private readonly string _rootTelemetry = "dialogMonthlySummary";

    public MonthlySummaryViewModel(IEventAggregator eventAggregator,
        IAmplitudeService amplitudeService,
        IOSFacilities osFacilities,
        ICartUrlService cartUrlService,
        ICymeTro cymeTro,
        IMonthlySummaryReportService monthlySummaryReportService,
        IScanService scanService,
        IMonthlyScanService monthlyScanService,
        IDateTimeService dateTimeService,
        ITrustedAdvisorScoreService trustedAdvisorScoreService)
    {
        _eventAggregator = eventAggregator;
        _amplitudeService = amplitudeService;
        _osFacilities = osFacilities;
        _cartUrlService = cartUrlService;
        _cymeTro = cymeTro;
        _monthlySummaryReportService = monthlySummaryReportService;
        _scanService = scanService;
        _monthlyScanService = monthlyScanService;
        _dateTimeService = dateTimeService;
        _trustedAdvisorScoreService = trustedAdvisorScoreService;
    }

    /// <summary>
    /// Built lazily on first read, then the same instance is returned each time.
    /// </summary>
    public DelegateCommand<string> SeeProtectionPlansCommand =>
        _seeProtectionPlansCommand ?? (_seeProtectionPlansCommand = new DelegateCommand<string>(OnSeeProtectionPlansCommand));

    public DelegateCommand<string> MaybeLaterCommand =>
        _maybeLaterCommand ?? (_maybeLaterCommand = new DelegateCommand<string>(OnMaybeLaterCommand));

    public DelegateCommand<string> CloseCommand =>
        _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

    /// <summary>
    /// False, so the region drops this view model after navigating away and a later open builds
    /// fresh state.
    /// </summary>
    public bool KeepAlive => false;

    public ObservableCollection<MonthlySummaryInsight> Insights
    {
        get { return _insights; }
        set { SetProperty(ref _insights, value); }
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // A pending source set on the report service wins over the navigation parameter. If both
        // are missing, including when Parameters is null, the source is null.
        _navigationSource = _monthlySummaryReportService.PendingNavigationSource ?? navigationContext.Parameters?.GetValue<string>("navigationSource");
        // Cleared right after being read, so it applies to one opening only and later opens fall
        // back to the parameter.
        _monthlySummaryReportService.PendingNavigationSource = null;

        _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
        {
            Source = _navigationSource,
            Content = _rootTelemetry
        });

        // Stored in UTC through the settings store, so the value does not depend on the local time
        // zone.
        _cymeTro.AddOrUpdate<ApplicationSettings>(settings => settings.MonthlySummaryDialogLastShown = _dateTimeService.UtcNow);

        BuildInsights();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Always true, so navigating to this view reuses the current instance instead of creating
        // a new one.
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // The close event carries only Content, with no Source.
        _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
        {
            Content = _rootTelemetry
        });
    }

    private void BuildInsights()
    {
        // Order of adding is the display order and sets which cards win when the cap is reached.
        var insights = new List<MonthlySummaryInsight>();

        // 1. Monthly summary report stats
        var report = _monthlySummaryReportService.GetPreviousMonthReport();
        // With no report for the previous month, every stat card is skipped and the slots go to
        // the score and recommendations.
        if (report != null)
        {
            // No cap check is needed here because the list is still empty. Titles use N0 in the
            // current UI culture, so 12345 shows as "12,345" under en-US.
            if (report.ThreatsDetected > 0)
            {
                insights.Add(new MonthlySummaryInsight
                {
                    Type = MonthlySummaryInsightType.ThreatsDetected,
                    Category = MonthlySummaryInsightCategory.Stat,
                    ImageKey = "RENROBEX.Image.Illustration.UnprotectedYellow",
                    Title = report.ThreatsDetected.ToString("N0", CultureInfo.CurrentUICulture),
                    Description = TranslationService.GetValue("ThreatsFoundAndBroughtToYourAttention"),
                    IsPositive = true
                });
            }

            // Four stats compete for three slots. If all qualify, the issues-resolved card is the
            // one dropped.
            if (insights.Count < MAX_INSIGHTS && report.ItemsQuarantined > 0)
            {
                insights.Add(new MonthlySummaryInsight
                {
                    Type = MonthlySummaryInsightType.ItemsQuarantined,
                    Category = MonthlySummaryInsightCategory.Stat,
                    ImageKey = "RENROBEX.Image.Illustration.Protected",
                    Title = report.ItemsQuarantined.ToString("N0", CultureInfo.CurrentUICulture),
                    Description = TranslationService.GetValue("ThreatsLockedDownAndNeutralized"),
                    IsPositive = true
                });
            }

            if (insights.Count < MAX_INSIGHTS && report.FilesScanned >= FILES_SCANNED_THRESHOLD)
            {
                insights.Add(new MonthlySummaryInsight
                {
                    Type = MonthlySummaryInsightType.FilesScanned,
                    Category = MonthlySummaryInsightCategory.Stat,
                    ImageKey = "RENROBEX.Image.Illustration.ScannerAlt",
                    Title = report.FilesScanned.ToString("N0", CultureInfo.CurrentUICulture),
                    Description = TranslationService.GetValue("FilesScannedAndKeptInCheck"),
                    IsPositive = true
                });
            }

            if (insights.Count < MAX_INSIGHTS && report.IssuesResolved > 0)
            {
                insights.Add(new MonthlySummaryInsight
                {
                    Type = MonthlySummaryInsightType.IssuesResolved,
                    Category = MonthlySummaryInsightCategory.Stat,
                    ImageKey = "RENROBEX.Image.Illustration.Cleaned",
                    Title = report.IssuesResolved.ToString("N0", CultureInfo.CurrentUICulture),
                    Description = TranslationService.GetValue("ActionsTakenToStrengthenYourProtection"),
                    IsPositive = true
                });
            }
        }

        // 2. Protection score
        if (insights.Count < MAX_INSIGHTS)
        {
            AddProtectionScore(insights);
        }

        // 3. Generic recommendations
        if (insights.Count < MAX_INSIGHTS)
        {
            AddGenericRecommendations(insights);
        }

        // Assigning through the property raises the change notification that a Clear-and-add would
        // not.
        Insights = new ObservableCollection<MonthlySummaryInsight>(insights);
    }

    private void AddProtectionScore(List<MonthlySummaryInsight> items)
    {
        // Read once so the value compared is the same one stored on the card.
        var score = _trustedAdvisorScoreService.Score;
        if (score >= PROTECTION_SCORE_THRESHOLD)
        {
            items.Add(new MonthlySummaryInsight
            {
                Type = MonthlySummaryInsightType.ProtectionScore,
                Category = MonthlySummaryInsightCategory.ProtectionScore,
                Score = score,
                Description = TranslationService.GetValue("ProtectionScore"),
                IsPositive = true
            });
        }
    }

    /// <summary>
    /// Each block adds one card, either the ok or the not-ok variant, whenever a slot is free. So
    /// from any count below three the list ends at exactly three: with two stats, only the
    /// last-scan card is added.
    /// </summary>
    private void AddGenericRecommendations(List<MonthlySummaryInsight> items)
    {
        // Last scan
        if (items.Count < MAX_INSIGHTS)
        {
            var hasScan = _scanService.HasLastScan();
            // When there is no last scan, the && short-circuits and GetLastScanTime is never
            // called, so the card reads as not recent. Seven days is inclusive: a scan 7.0 days
            // ago counts, 7.5 does not.
            var lastScanIsRecent = hasScan && (_dateTimeService.UtcNow - _scanService.GetLastScanTime()).TotalDays <= 7;
            items.Add(new MonthlySummaryInsight
            {
                Type = MonthlySummaryInsightType.LastScan,
                Category = MonthlySummaryInsightCategory.Recommendation,
                ImageKey = lastScanIsRecent ? "RENROBEX.Image.Illustration.Scanning" : "RENROBEX.Image.Illustration.Scanning",
                Description = TranslationService.GetValue(lastScanIsRecent ? "MonthlySummaryDeviceScannedItemOk" : "MonthlySummaryDeviceScannedItemNotOk"),
                IsPositive = lastScanIsRecent
            });
        }

        // Scheduled scan
        if (items.Count < MAX_INSIGHTS)
        {
            // Chooses between the ok and warning image and text, with IsPositive following the
            // same flag.
            var scheduledScanEnabled = _monthlyScanService.ScanEnabled;
            items.Add(new MonthlySummaryInsight
            {
                Type = MonthlySummaryInsightType.ScheduledScan,
                Category = MonthlySummaryInsightCategory.Recommendation,
                ImageKey = scheduledScanEnabled ? "RENROBEX.Image.Illustration.Utilization.Ok" : "RENROBEX.Image.Illustration.Utilization.Warning",
                Description = TranslationService.GetValue(scheduledScanEnabled ? "MonthlySummaryScheduledScanItemOk" : "MonthlySummaryScheduledScanItemNotOk"),
                IsPositive = scheduledScanEnabled
            });
        }

        // App version / updates
        if (items.Count < MAX_INSIGHTS)
        {
            var lastUpdateTimestamp = _cymeTro.GetModel<ApplicationSettings>().LastUpdateTimestamp;
            // True when the stored last-update time is within 21 days of now, inclusive: an update
            // 22 days ago yields the not-ok card.
            var version = (_dateTimeService.UtcNow - lastUpdateTimestamp).TotalDays <= 21;
            items.Add(new MonthlySummaryInsight
            {
                Type = MonthlySummaryInsightType.AppVersion,
                Category = MonthlySummaryInsightCategory.Recommendation,
                ImageKey = version ? "RENROBEX.Image.Illustration.AppCheckmarkBadge" : "RENROBEX.Image.Illustration.AppWarning",
                Description = TranslationService.GetValue(version ? "MonthlySummaryUpdatesItemOk" : "MonthlySummaryUpdatesItemNotOk"),
                IsPositive = version
            });
        }
    }

    private void OnSeeProtectionPlansCommand(string automationId)
    {
        // Passes a fixed tag and null to the cart service; the resulting string must be a valid
        // absolute URI.
        var url = _cartUrlService.BuildBuyAppUrl("renrobex-monthly-summary", null);

        // new Uri throws on a malformed string. Because the cart event is added only after this
        // call, a throw here means no event is logged.
        _osFacilities.OpenUrl(new Uri(url));

        _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
        {
            Source = $"{_rootTelemetry}.{automationId}",
            Url = url
        });
    }

    private void OnMaybeLaterCommand(string automationId)
    {
        // Behaves exactly like Close; the id is passed along but Close does not use it.
        OnCloseCommand(automationId);
    }

    private void OnCloseCommand(string automationId)
    {
        // Publishes with no payload; closing is left to whatever subscribes to this event, and
        // OnNavigatedFrom logs the close once the view is navigated away.
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }
}
