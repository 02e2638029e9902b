/*
 * Watches the shredder service's status changes, the tools-page changes and the main window
 * closing. When a shred reaches a final status while the shredder page is not in view, it adds one
 * notification. The page flag is the only state shared between the event handlers and the status
 * handler.
 */
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Notifications;
using Prism.Events;

namespace PelvaZo.Models.NotificationModels
{
    /// <summary>
    /// Reports how a shredding ended (completed, interrupted or failed) unless the user is looking
    /// at the file shredder page, which shows the result itself.
    /// </summary>
    public class FileShredderNotifier
    {
        private readonly IFileShredderService _fileShredderService;
        private readonly INotificationsManager _notificationsManager;
        private bool _isShredderPageShown;

        public FileShredderNotifier(IFileShredderService fileShredderService,
                                    INotificationsManager notificationsManager,
                                    IEventAggregator eventAggregator)
        {
            _fileShredderService = fileShredderService;
            _notificationsManager = notificationsManager;
            // The flag is true only while the last tools page reported is FileShredder. Any other
            // page clears it.
            eventAggregator.GetEvent<ToolsPageChanged>().Subscribe(page => _isShredderPageShown = page == ToolsPage.FileShredder);
            // Closing the window clears the flag, because no page change arrives and the page can
            // no longer be seen.
            eventAggregator.GetEvent<MainWindowClosed>().Subscribe(() => _isShredderPageShown = false);
            _fileShredderService.ShredderStatusChanged += OnShredderStatusChanged;
        }

        private void OnShredderStatusChanged(ShredderStatus status)
        {
            // Only the three final statuses pass this check, and only while the page is hidden.
            // All other statuses are dropped.
            if (status is not (ShredderStatus.Complete or ShredderStatus.Interrupted or ShredderStatus.Error) || _isShredderPageShown)
            {
                return;
            }

            // ShredDetails may be null. The counts and size then fall back to 0, and the
            // notification is still added.
            var details = _fileShredderService.ShredDetails;
            _notificationsManager.Add(new FileShredderNotification(nameof(FileShredderNotifier), status,
                details?.ShreddedFileCount ?? 0, details?.TotalFileCount ?? 0, details?.ShreddedSizeBytes ?? 0));
        }
    }
}
