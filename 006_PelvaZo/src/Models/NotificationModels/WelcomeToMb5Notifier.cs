/*
 * Schedules a one-time check, after a startup delay, that may add a welcome notification. The
 * delay comes from the notification settings, with 10 seconds as the default passed in. When the
 * timer fires, LaunchNotifier adds the notification only if three things hold: the
 * post-installation flow is complete, the welcome dialog setting is on, and the latest
 * notification of this type is missing or unread.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    public class WelcomeToMb5Notifier
    {
        private readonly INotificationsManager _notificationsManager;
        private readonly ILogger<WelcomeToMb5Notifier> _logger;
        private readonly ICymeTro _cymeTro;
        private readonly ITimerService _timerService;

        private const int STARTUP_DELAY = 10; // in seconds

        public WelcomeToMb5Notifier(
            ICymeTro cymeTro,
            ITimerService timerService,
            INotificationsManager notificationsManager,
            ILoggerFactory loggerFactory)
        {
            _notificationsManager = notificationsManager;
            _logger = loggerFactory.CreateLogger<WelcomeToMb5Notifier>();
            _cymeTro = cymeTro;
            _timerService = timerService;

            // Settings are read once, at construction. Changing the delay later does not move a
            // timer that is already scheduled.
            var startupDelay = _cymeTro.GetModel<Services.Dto.NotificationsSettings>().GetStartupDelayOrDefault(STARTUP_DELAY);

            // The timer is created as a side effect of constructing the object. LaunchNotifier is
            // public, so it can also be called directly.
            _timerService.CreateTimer(startupDelay, LaunchNotifier);
        }

        public void LaunchNotifier()
        {
            if (ShowWelcomeToMb5Notification())
            {
                _logger.Info("Emit Welcome to MB5 notification when user haven't seen the dialog.");
                _notificationsManager.Add(new WelcomeToMb5Notification("welcomeToMB5Notification"));
            }
        }

        private bool ShowWelcomeToMb5Notification()
        {
            var applicationSettings = _cymeTro.GetModel<Services.Dto.ApplicationSettings>();

            bool postInstallationFlowCompleted = applicationSettings.PostInstallationFlowCompleted;
            bool showWelcomeToMb5Dialog = applicationSettings.ShowWelcomeToMb5Dialog;

            var latestNotification = _notificationsManager.GetLatestNotification(Services.Dto.NotificationType.WelcomeToMB5);
            // A missing notification gives null here, and null is not true, so it counts as
            // unread. Only a notification with IsRead exactly true stops a new one from being
            // added.
            var isTheLatestNotificationUnread = latestNotification?.IsRead != true;

            // All three conditions are required. For example, a completed post-installation flow
            // and an enabled dialog setting with an already read notification still give false.
            return postInstallationFlowCompleted && showWelcomeToMb5Dialog && isTheLatestNotificationUnread;
        }
    }
}
