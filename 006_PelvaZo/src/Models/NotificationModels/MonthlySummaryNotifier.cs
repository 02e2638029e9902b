/*
 * Adds a monthly-summary notification each time the report service reports its ready flag as true,
 * but only when three gates pass. The gates are the SecuritySummary scan setting, the absence of
 * DisableMonthlySummaryNotification among the Notifications customizations, and the service's own
 * CanShowMonthlySummary. Settings and customizations are read at event time, so changes to them
 * apply without a restart. There is no per-day check here, so each true event that passes the
 * gates adds a notification.
 */
using System.Linq;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    /// <summary>
    /// Announces the monthly security summary once it is ready, when the summary setting is on,
    /// no customization hides it and the summary service allows it to be shown.
    /// </summary>
    public class MonthlySummaryNotifier
    {
        private readonly IMonthlySummaryReportService _monthlySummaryReportService;
        private readonly INotificationsManager _notificationsManager;
        private readonly ICymeTro _cymeTro;
        private readonly ICustomizationService _customizationService;
        private readonly ILogger<MonthlySummaryNotifier> _logger;

        public MonthlySummaryNotifier(IMonthlySummaryReportService monthlySummaryReportService,
                                      INotificationsManager notificationsManager,
                                      ICymeTro cymeTro,
                                      ICustomizationService customizationService,
                                      ILoggerFactory loggerFactory)
        {
            _monthlySummaryReportService = monthlySummaryReportService;
            _notificationsManager = notificationsManager;
            _cymeTro = cymeTro;
            _customizationService = customizationService;
            _logger = loggerFactory.CreateLogger<MonthlySummaryNotifier>();
            _monthlySummaryReportService.MonthlyReportReadyChanged += OnMonthlyReportReadyChanged;
        }

        private void OnMonthlyReportReadyChanged(bool ready)
        {
            // The conditions are evaluated in order and stop at the first failure. A false flag
            // ends the check at once, and CanShowMonthlySummary is asked only when the setting and
            // customization gates have both passed.
            if (!ready || !_cymeTro.GetModel<ScanSettings>().SecuritySummary ||
                _customizationService.GetCustomizations(CustomizableModule.Notifications).Contains(CustomizationType.DisableMonthlySummaryNotification) ||
                !_monthlySummaryReportService.CanShowMonthlySummary())
            {
                return;
            }

            _logger.LogInformation("Monthly summary is ready, notifying");
            _notificationsManager.Add(new MonthlySummaryNotification(nameof(MonthlySummaryNotifier)));
        }
    }
}
