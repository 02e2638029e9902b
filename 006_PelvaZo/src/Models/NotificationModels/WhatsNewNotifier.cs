/*
 * Schedules a check after a startup delay and adds a tray "What's New" notification for the
 * current product version when one exists. The delay is read from the notification settings, with
 * 10 as the default passed in. When the timer fires, the ShowWhatsNewNotifications setting is
 * checked and then the tray content is requested. Only when content is returned is the
 * notification added and the version passed to SetShownForVersion.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    public class WhatsNewNotifier
    {
        private readonly INotificationsManager _notificationsManager;
        private readonly ILogger<WhatsNewNotifier> _logger;
        private readonly ICymeTro _cymeTro;
        private readonly ITimerService _timerService;
        private readonly IWhatsNewContentService _whatsNewContentService;
        private readonly IValreTec _valreTec;

        private const int DEFAULT_STARTUP_DELAY = 10;

        public WhatsNewNotifier(INotificationsManager notificationsManager,
            ILoggerFactory loggerFactory,
            ICymeTro cymeTro,
            ITimerService timerService,
            IWhatsNewContentService whatsNewContentService,
            IValreTec valreTec)
        {
            _notificationsManager = notificationsManager;
            _logger = loggerFactory.CreateLogger<WhatsNewNotifier>();
            _cymeTro = cymeTro;
            _timerService = timerService;
            _whatsNewContentService = whatsNewContentService;
            _valreTec = valreTec;

            // The delay is read only once, when the object is built.
            var startupDelay = _cymeTro.GetModel<NotificationsSettings>().GetStartupDelayOrDefault(DEFAULT_STARTUP_DELAY);

            // Construction alone schedules LaunchNotifier. It is also public, so it can be called
            // directly.
            _timerService.CreateTimer(startupDelay, LaunchNotifier);
        }

        public void LaunchNotifier()
        {
            if (ShouldShowCurrentVersionWhatsNewTrayNotification(out var whatsNewEntry))
            {
                _logger.LogDebug("Trigger What's New Notification to be shown.");
                // A true result means whatsNewEntry was assigned a non-null value, which is why
                // the null-forgiving operator is used here.
                _notificationsManager.Add(new WhatsNewNotification("whatsNew", whatsNewEntry!));
                // The version is passed to SetShownForVersion only after the notification has been
                // added, and only on this success path.
                _whatsNewContentService.SetShownForVersion(_valreTec.ProductVersion);
                return;
            }

            // Both the disabled setting and missing content reach this log line. Nothing is
            // recorded as shown in either case.
            _logger.LogDebug("What's new for current version not available. Will try on the next execution.");
        }

        private bool ShouldShowCurrentVersionWhatsNewTrayNotification(out WhatsNewItemContentModel? whatsNewEntry)
        {
            var settings = _cymeTro.GetModel<NotificationsSettings>();

            // When notifications are disabled, the content service is not called at all, and the
            // out value is set to null.
            if (!settings.ShowWhatsNewNotifications)
            {
                whatsNewEntry = null;
                return false;
            }

            whatsNewEntry = _whatsNewContentService.GetCurrentWhatsNewContentForType(WhatsNewType.Tray, true);
            // The result depends only on whether the content service returned an entry, so a null
            // return leads to no notification.
            return whatsNewEntry is not null;
        }
    }
}
