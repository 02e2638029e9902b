/*
 * Decides when to show a tray notification offering a reset premium trial. Unless the
 * tray-notification customizations include HideTrialReset, the constructor starts a timer for the
 * startup delay and subscribes to trial-availability changes. Both paths lead to LaunchNotifier.
 * LaunchNotifier requires four things: an available trial, marketing notifications turned on, a
 * completed post-installation flow and an expired premium license. When all hold, a notification
 * is added unless the manager already holds a trial-reset one from about the last 30 days.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Models.NotificationModels;

public class TrialResetNotifier
{
    private readonly ILicenseService _licenseService;
    private readonly INotificationsManager _notificationsManager;
    private readonly ILogger<TrialResetNotifier> _logger;
    private readonly ICymeTro _cymeTro;
    private readonly ITimerService _timerService;
    private readonly ICustomizationService _customizationService;
    private const int DEFAULT_STARTUP_DELAY = 15; //in seconds
    
    public TrialResetNotifier(ILicenseService licenseService, ICymeTro cymeTro, ITimerService timerService, INotificationsManager notificationsManager, ILoggerFactory loggerFactory, ICustomizationService customizationService)
    {
        _licenseService = licenseService;
        _notificationsManager = notificationsManager;
        _logger = loggerFactory.CreateLogger<TrialResetNotifier>();
        _cymeTro = cymeTro;
        _timerService = timerService;
        _customizationService = customizationService;
        var startupDelay = _cymeTro.GetModel<NotificationsSettings>().GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY);

        // With HideTrialReset present, neither the timer nor the event subscription is set up, so
        // this instance never emits a trial-reset notification.
        if (!_customizationService.GetCustomizations(CustomizableModule.TrayNotifications).Contains(CustomizationType.HideTrialReset))
        {
            _timerService.CreateTimer(startupDelay, LaunchNotifier);
            _licenseService.PremiumTrialAvailableChanged += TrialAvailableTimerElapsedHandler;
        }
    }

    public void LaunchNotifier()
    {
        if (_licenseService.PremiumTrialAvailable && _cymeTro.GetModel<NotificationsSettings>().MarketingNotifications 
            && _cymeTro.GetModel<ApplicationSettings>().PostInstallationFlowCompleted && _licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.LicenseState_Expired)
        {
            EmitTrialResetNotification();
        }
    }
    
    private void EmitTrialResetNotification()
    {
        // The lookup runs before each add, so repeated timer or event calls inside the window add
        // at most one notification.
        if (!TrialResetNotificationFound())
        {
            _notificationsManager.Add(new TrialResetNotification("TrialAvailableNotification"));
        }
    }

    private bool TrialResetNotificationFound()
    {
        return _notificationsManager.AnyNotificationsBetweenDays(NotificationType.TrialReset, DateTime.Now.AddDays(-30), DateTime.UtcNow);
    }
    
    private void TrialAvailableTimerElapsedHandler(bool trialAvailable)
    {
        // Only a change to available triggers a check; a change to unavailable is ignored.
        if (trialAvailable)
        {
            _logger.Info("Emit Trial Reset Notification when trial becomes available.");
            LaunchNotifier();
        }
    }
}
