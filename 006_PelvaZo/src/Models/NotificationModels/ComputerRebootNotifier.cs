using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    /// <summary>
    /// Asks for a restart: a snoozable request when a clean finishes and needs a reboot to
    /// complete, and a request that cannot be snoozed when the "criticalprompt" argument arrives.
    /// </summary>
    public class ComputerRebootNotifier
    {
        private readonly INotificationsManager _notificationsManager;
        private readonly ILogger<ComputerRebootNotifier> _logger;

        public ComputerRebootNotifier(ICleanService cleanService,
                                      INotificationsManager notificationsManager,
                                      ILoggerFactory loggerFactory)
        {
            _notificationsManager = notificationsManager;
            _logger = loggerFactory.CreateLogger<ComputerRebootNotifier>();
            cleanService.CleanStateChanged += OnCleanStateChanged;
        }

        public void ShowCriticalPrompt()
        {
            _logger.LogInformation("Critical reboot prompt requested");
            _notificationsManager.Add(new RebootNotification(nameof(ComputerRebootNotifier), isSnoozable: false));
        }

        private void OnCleanStateChanged(CleanStateChangeDetails details)
        {
            if (details.CleanState == _CleanState.csCleanCompletedSuccessSoRequiresReboot)
            {
                _notificationsManager.Add(new RebootNotification(nameof(ComputerRebootNotifier), isSnoozable: true));
            }
        }
    }
}
