/*
 * Decides when to show a security advisor notification and keeps a timer armed to check again. The
 * constructor creates a timer with the configured startup delay that calls LaunchNotifier.
 * LaunchNotifier picks the highest-priority discovered, non-ignored item and passes it to
 * TriggerNotification, which runs the CanShowNotification gates, shows and timestamps the
 * notification, and re-arms the timer through ScheduleNextCheck. The first launch also subscribes
 * to NewProblem events so that new problems take the same path, and every path takes the same
 * lock.
 */
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Microsoft.Extensions.Logging;
using MonitoredItem = PelvaZo.Core.SecurityAdvisorEnums.MonitoredItem;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Models.NotificationModels;

public class SecurityAdvisorNotifier
{
    /// <summary>
    /// Item types listed here never get a notification of their own; a null item is never treated
    /// as excluded.
    /// </summary>
    private static readonly IReadOnlyList<MonitoredItem> s_excludedNotificationItemNames =
    [
        MonitoredItem.ManualUninstallProtection
    ];

    private readonly INotificationsManager _notificationsManager;
    private readonly ICymeTro _cymeTro;
    private readonly ISecurityAdvisorService _securityAdvisorService;
    private readonly IOSFacilities _osFacilities;
    private readonly ILogger _logger;
    private readonly ITimerService _timerService;
    private readonly ICustomizationService _customizationService;
    private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
    private readonly ILicenseService _licenseService;

    private readonly string _rootTelemetry = "SecurityAdvisorNotification";
    /// <summary>
    /// Holds the pending check; ScheduleNextCheck disposes it before creating a new one, so one
    /// pending check is kept at a time.
    /// </summary>
    private IDisposable _timer;
    private const int DEFAULT_STARTUP_DELAY_MINUTES = 15;
    /// <summary>
    /// Used as the minimum gap between notifications, as the quiet period after a clean install and
    /// as the fallback recheck interval.
    /// </summary>
    private const int NOTIFICATION_DEBOUNCE_DAYS = 7;
    /// <summary>
    /// Guards _firstRun, _timer and the notification timestamp. Monitor locks are reentrant, so
    /// LaunchNotifier can call TriggerNotification while already holding it.
    /// </summary>
    private readonly object _locker = new();
    /// <summary>
    /// Cleared after the first launch so the NewProblem handler is attached once, however many
    /// times the timer fires.
    /// </summary>
    private bool _firstRun = true;


    public SecurityAdvisorNotifier(
        INotificationsManager notificationsManager,
        ILoggerFactory loggerFactory,
        ICymeTro cymeTro,
        ISecurityAdvisorService securityAdvisorService,
        IOSFacilities osFacilities,
        ITimerService timerService,
        ICustomizationService customizationService,
        ITrustedAdvisorScoreService trustedAdvisorScoreService,
        ILicenseService licenseService)
    {
        _notificationsManager = notificationsManager;
        _cymeTro = cymeTro;
        _securityAdvisorService = securityAdvisorService;
        _osFacilities = osFacilities;
        _logger = loggerFactory.CreateLogger<SecurityAdvisorNotifier>();
        _timerService = timerService;
        _customizationService = customizationService;
        _trustedAdvisorScoreService = trustedAdvisorScoreService;
        _licenseService = licenseService;

        // The settings model supplies the delay, with DEFAULT_STARTUP_DELAY_MINUTES passed as the
        // default.
        var startupDelay = _cymeTro.GetModel<NotificationsSettings>()
            .GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY_MINUTES);

        // The first check runs when this timer fires, not during construction.
        _timer = _timerService.CreateTimer(startupDelay, LaunchNotifier);
    }

    public void LaunchNotifier()
    {
        lock (_locker)
        {
            // Check and optionally show for Discovered items on startup.
            TriggerNotification(GetItemByPriority());

            // Subscribe to Service events only on first `LaunchNotifier` call.
            // Notification will be shown when event is triggered.
            if (!_firstRun) return;

            // The handler goes through TriggerNotification, which takes the lock itself, so events
            // raised on other threads are serialized with timer callbacks.
            _securityAdvisorService.NewProblem += item => { TriggerNotification(item.Type); };
            _firstRun = false;
        }
    }

    private void TriggerNotification(MonitoredItem? monitoredItem)
    {
        lock (_locker)
        {
            // A shown notification always re-arms the timer. Otherwise a check is scheduled only
            // while enabled problems remain; when neither holds, later notifications come only
            // from NewProblem events.
            var showed = CanShowNotification(monitoredItem);
            if (showed)
            {
                ShowNotification(monitoredItem);
            }

            // Schedule next notification, in case the problem wasn't resolved.
            if (showed || ShouldScheduleNextCheck())
            {
                ScheduleNextCheck();
            }
        }
    }

    private void ShowNotification(MonitoredItem? monitoredItem)
    {
        _logger.Info($"Showing Trusted Advisor notification for monitored item [{monitoredItem}].");

        _notificationsManager.Add(new SecurityAdvisorNotification(_rootTelemetry) { MonitoredItem = monitoredItem });
        // This timestamp drives both the debounce in CanShowNotification and the interval in
        // ScheduleNextCheck.
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(x => x.LastNotificationShown = DateTime.UtcNow);
    }

    private bool CanShowNotification(MonitoredItem? monitoredItem)
    {
        var securityAdvisorSettings = _cymeTro.GetModel<SecurityAdvisorSettings>();
        if (!securityAdvisorSettings.SecurityAdvisorNotification)
        {
            _logger.Info(
                "Trusted Advisor notification setting is disabled, not showing notification.");
            return false;
        }

        if (!_cymeTro.GetModel<ApplicationSettings>().PostInstallationFlowCompleted)
        {
            _logger.Info(
                "PostInstallationFlow is not complete, not showing Trusted Advisor notification.");
            return false;
        }

        // Example: last shown on day 1 and now day 5; day 8 is later than now, so it is blocked. A
        // never-set default DateTime passes.
        if (securityAdvisorSettings.LastNotificationShown.AddDays(NOTIFICATION_DEBOUNCE_DAYS) > DateTime.UtcNow)
        {
            _logger.Info(
                $"Trusted Advisor was shown in the last {NOTIFICATION_DEBOUNCE_DAYS} days, not showing notification.");
            return false;
        }

        if (SkipNotificationForItem(monitoredItem))
        {
            _logger.Info(
                $"Trusted Advisor notification for {monitoredItem} unavailable, not showing notification.");
            return false;
        }

        // Days truncates, so 6 days 23 hours after install gives 6, which is less than 7 and
        // blocks.
        if ((DateTime.UtcNow - _osFacilities.GetCleanInstallationDateTimeUtc()).Days <
            NOTIFICATION_DEBOUNCE_DAYS)
        {
            _logger.Info(
                "A week has not passed since installation, not showing Trusted Advisor notification.");
            return false;
        }

        // A null item still passes when discovered items exist outside the priority map, so a
        // notification can be shown with a null MonitoredItem.
        return _securityAdvisorService.MonitoredItems.Any(item =>
            item.State == SecurityAdvisorEnums.ItemState.Discovered && !item.Ignored);
    }

    private bool ShouldScheduleNextCheck()
    {
        var securityAdvisorSettings = _cymeTro.GetModel<SecurityAdvisorSettings>();
        if (!securityAdvisorSettings.SecurityAdvisorNotification)
        {
            _logger.Info(
                "Trusted Advisor notification setting is disabled, not showing notification.");
            return false;
        }

        // Same predicate as CanShowNotification, but without the debounce or install checks, so
        // rechecks continue while problems remain.
        var needed = _securityAdvisorService.MonitoredItems.Any(item =>
            item.State == SecurityAdvisorEnums.ItemState.Discovered && !item.Ignored);
        if (needed)
        {
            _logger.Info("Trusted Advisor issues detected.");
        }

        return needed;
    }

    private void ScheduleNextCheck()
    {
        _timer?.Dispose();

        var cleanInstallDate = _osFacilities.GetCleanInstallationDateTimeUtc();
        TimeSpan interval;
        // Example: installed 3 days ago gives an interval of 4 days, landing at the end of the
        // quiet period.
        if (cleanInstallDate.AddDays(NOTIFICATION_DEBOUNCE_DAYS) > DateTime.UtcNow)
        {
            // Check notifications in the first week after clean installation every week
            interval = cleanInstallDate.AddDays(NOTIFICATION_DEBOUNCE_DAYS) - DateTime.UtcNow;
        }
        else
        {
            var timeBeforeShowingNotification = _cymeTro.GetModel<SecurityAdvisorSettings>().LastNotificationShown
                .AddDays(NOTIFICATION_DEBOUNCE_DAYS) - DateTime.UtcNow;

            // Last shown 2 days ago gives 5 days. Last shown 10 days ago gives a negative span,
            // which becomes a full 7 days.
            interval = timeBeforeShowingNotification <= TimeSpan.Zero
                ? TimeSpan.FromDays(NOTIFICATION_DEBOUNCE_DAYS)
                : timeBeforeShowingNotification;
        }

        _timer = _timerService.CreateTimer(interval, LaunchNotifier);
        _logger.Info($"Next TA notification check scheduled in [{interval}]");
    }

    private MonitoredItem? GetItemByPriority()
    {
        // The priority map, keyed by item type with a priority value, depends on the license tier.
        var monitoredItemsPriorities = _licenseService.HasPremiumFeatures
            ? _trustedAdvisorScoreService.MonitoredPremiumItemsPriority
            : _trustedAdvisorScoreService.MonitoredFreeItemsPriority;

        var missingPrincipleItems = _securityAdvisorService.MonitoredItems.Where(item =>
            item.State == SecurityAdvisorEnums.ItemState.Discovered && !item.Ignored);

        // The join keeps the order of the sorted priorities: highest value first, and ties broken
        // by ascending key. Discovered items missing from the map are dropped.
        var needed =
            from pair in monitoredItemsPriorities.OrderByDescending(x => x.Value).ThenBy(x => x.Key)
            join item in missingPrincipleItems on pair.Key equals item.Type
            select item?.Type;

        // With no match, DefaultIfEmpty yields null, so First never throws here.
        return needed.DefaultIfEmpty().First();
    }

    private bool SkipNotificationForItem(MonitoredItem? monitoredItem)
    {
        // Null skips this exclusion and is left to the other gates.
        if (monitoredItem == null) return false;

        return s_excludedNotificationItemNames.Contains(monitoredItem.Value);
    }
}
