using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Microsoft.Extensions.Logging;
using Draberia.Protection.Interop;
using PelvaZo.Services.Dto;

namespace PelvaZo.Models.NotificationModels;

public class UpdateNotifier
{
    private readonly IUpdateService _updateService;
    private readonly INotificationsManager _notificationsManager;
    private readonly ILogger _logger;
    private readonly ITimerService _timerService;
    private readonly string _rootTelemetry = "UpdateNotification";
    private IDisposable? _timer;

    private const int DEFAULT_STARTUP_DELAY = 15; //in seconds

    public UpdateNotifier(INotificationsManager notificationsManager, ILoggerFactory loggerFactory, IUpdateService updateService, ITimerService timerService, ICymeTro cymeTro)
    {
        _updateService = updateService;
        _notificationsManager = notificationsManager;
        _logger = loggerFactory.CreateLogger<UpdateNotifier>();
        _timerService = timerService;
        _updateService.UpdateAvailable += OnUpdateAvailable;
        var startupDelay = cymeTro.GetModel<NotificationsSettings>().GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY);
        // The first check runs after the configured startup delay, which is 15 seconds when
        // nothing is set. The handle is kept so LaunchNotifier can replace this timer.
        _timer = _timerService.CreateTimer(startupDelay, LaunchNotifier);
    }

    /// <summary>
    /// This function will be called at the app's launch to initialize notification.
    /// At the end of the function, another timer with the fixed duration is called.
    /// </summary>
    public void LaunchNotifier()
    {
        CheckForUpdate();
        // The startup timer is disposed before the daily timer takes its place, so the field only
        // ever holds one live timer.
        _timer?.Dispose();
        // The repeat interval counts from this moment, not from midnight. For example, a launch at
        // 09:00 checks again at 09:00 the next day. The immediate check above covers the launch
        // itself.
        _timer = _timerService.CreateAutoResetTimer(TimeSpan.FromDays(1), CheckForUpdate);
        _logger.Info("Next update notification scheduled in one day");
    }

    /// <summary>
    /// This function checks if the update notification has been displayed today, 
    /// if found it will return true to indicate the notification has already been displayed.
    /// </summary>
    private bool UpdateNotificationFoundToday
    {
        get => _notificationsManager.AnyNotificationsToday(NotificationType.UpdateAvailable);
    }

    /// <summary>
    /// Checks whether an installer update is pending and, if so,
    /// calls the function to display the update notification.
    /// </summary>
    private void CheckForUpdate()
    {
        _logger.LogDebug("Update notification triggered by timer");
        // The timer path only looks at the pending installer update. Package type and the
        // auto-update setting are not checked here.
        if (_updateService.IsInstallerUpdatePending)
        {
            ShowUpdateNotification();
        }
    }
    
    /// <summary>
    /// Displays the update notification.
    /// </summary>
    private void ShowUpdateNotification()
    {
        // Both the daily timer and the update service callback end up here. This check keeps them
        // from adding two update notifications on the same day.
        if (UpdateNotificationFoundToday)
        {
            _logger.Info("Update notification already displayed");
            return;
        }
        _logger.Info("Showing update notification");
        _notificationsManager.Add(new UpdateNotification(_rootTelemetry));
    }
    
    /// <summary>
    /// Handles the RAP's callback on new update availability. If update available is true and package
    /// type is a SDK update and AutoupdateSDK_CTLR(new key change) is set to true, it will call the
    /// ShowUpdateNotification() to display the update notification.
    /// </summary>
    /// <param name="packageType">The type of the package that is available for update</param>
    /// <param name="updateAvailable">The flag to indicate whether or not a product update is available. If false, newVersion has no valid meaning</param>
    /// <param name="newVersion">The product version string of the new version available. Only valid if updateAvailable is true, empty string otherwise</param>
    /// <remarks>This callback is called (with a false <paramref name="updateAvailable"/> flag) after Check for Update pass, if no update</remarks>
    private void OnUpdateAvailable(_UpdatePackageType packageType, bool updateAvailable, string newVersion)
    {
        _logger.LogDebug("Update notification triggered by update service");
        bool isAutoUpdateEnabled = _updateService.AutoUpdateSdkCtlr;     
        // The service also calls back with updateAvailable false when a check finds nothing. Those
        // calls, non-SDK packages, and calls made while auto-update is off are all ignored.
        if (updateAvailable && packageType == _UpdatePackageType.SDK && isAutoUpdateEnabled)
        {
            ShowUpdateNotification();
        }
    }
}
