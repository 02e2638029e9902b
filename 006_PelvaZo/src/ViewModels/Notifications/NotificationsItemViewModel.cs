using System;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using PelvaZo.Extensions;
using PelvaZo.Services.Notifications;
using PelvaZo.UICommon;

namespace PelvaZo.ViewModels.Notifications
{
    /// <summary>
    /// View model for individual items in the notification center
    /// </summary>
    public class NotificationsItemViewModel : BindableBase
    {
        private DelegateCommand _deleteCommand;
        private DelegateCommand _markAsReadCommand;
        private bool _isLastItemInGroup;
        private bool _isRead;
        private readonly IRawNotification _rawNotification;
        private readonly INotificationsManager _notificationsManager;
        private readonly Action _notificationAction;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rawNotification">The Notification Data</param>
        /// <param name="notificationsManager">Notification Manager Service</param>
        /// <param name="eventAggregator">Aggregator</param>
        /// <param name="notificationAction">The action of the notification</param>
        public NotificationsItemViewModel(
            IRawNotification rawNotification,
            INotificationsManager notificationsManager,
            IEventAggregator eventAggregator,
            Action notificationAction)
        {
            _rawNotification = rawNotification;
            _notificationsManager = notificationsManager;
            _notificationAction = notificationAction;

            // The handler only re-raises Date, so the day group shown for this item is not
            // refreshed when the clock changes; only the date binding is.
            eventAggregator.GetEvent<SystemTimeChangedEvent>().Subscribe(() =>
            {
                RaisePropertyChanged(nameof(Date));
            });

            // Seeds the read flag from the stored notification; later read changes arrive through
            // the IsRead setter, not through the raw data.
            IsRead = rawNotification.IsRead;

            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(Message));
            RaisePropertyChanged(nameof(Date));
            RaisePropertyChanged(nameof(NotificationGroup));
        }

        #region Public Properties
        /// <summary>
        /// Id of the Notification
        /// </summary>
        public string Id => _rawNotification.ID;

        /// <summary>
        /// Alert Title displayed in the notification.  Overrides the default title for specific notifications
        /// </summary>
        public string Title => GetTitle(_rawNotification.NotificationType);

        /// <summary>
        /// Alert Message displayed in the notification.  Overrides the default message for specific notifications
        /// </summary>
        public string Message => GetMessage(_rawNotification.NotificationType);

        /// <summary>
        /// Date that the notification was fired
        /// </summary>
        public DateTime Date => _rawNotification.TimeStamp;

        /// <summary>
        /// Is this item the last one in its group.  Used to determine if we should render a line to separate
        /// the groups.
        /// </summary>
        public bool IsLastItemInGroup
        {
            get => _isLastItemInGroup;
            set => SetProperty(ref _isLastItemInGroup, value);
        }

        /// <summary>
        /// Has the notification been read
        /// </summary>
        public bool IsRead
        {
            get => _isRead;
            set => SetProperty(ref _isRead, value);
        }
        #endregion

        #region Public Command Properties
        /// <summary>
        /// Command to delete this notification
        /// </summary>
        public DelegateCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand(OnDelete));

        /// <summary>
        /// Command to mark this notification as read
        /// </summary>
        public DelegateCommand MarkAsReadCommand => _markAsReadCommand ?? (_markAsReadCommand = new DelegateCommand(OnMarkAsRead));
        #endregion

        /// <summary>
        /// Get Type Of Notification
        /// </summary>
        public string NotificationGroup
        {
            get
            {
                // Uses local time and compares calendar dates only, so an alert posted at 23:59
                // yesterday falls under "Yesterday" at 00:01 today, not "Today".
                var today = DateTime.Now;
                var postedOn = Date;
                // Whole-day difference: posted on the 3rd, viewed on the 5th gives 2, which lands
                // in "Older". A timestamp in the future gives a negative value and counts as
                // "Today".
                var daysBetween = (today.Date - postedOn.Date).TotalDays;

                var group = daysBetween switch
                {
                    < 1 => TranslationService.GetValue("Today"),
                    >= 1 and < 2 => TranslationService.GetValue("Yesterday"),
                    _ => TranslationService.GetValue("Older")
                };

                return group;
            }
        }

        #region Private Methods

        private void OnDelete()
        {
            _notificationsManager.Remove(_rawNotification.ID);
        }

        private void OnMarkAsRead()
        {
            // The navigation action runs on every click, even for already read items; only the
            // store update is skipped when the item is already read.
            _notificationAction?.Invoke();

            if (IsRead == false)
            {
                // Only the manager is told here; IsRead changes when the read notification comes
                // back through the center's subscription.
                _notificationsManager.MarkAsRead(_rawNotification.ID);
            }
        }

        private string GetTitle(NotificationType type)
        {
            var title = type.GetTitle();

            if (type == NotificationType.WebsiteBlocked)
            {
                // The type check alone is not enough for the cast; a WebsiteBlocked type carried
                // by another class keeps the plain title.
                if (_rawNotification is WebsiteBlockedNotification data)
                {
                    // The numeric threat category is cast to MWACThreatCategory and its display
                    // text is appended after a space.
                    title += $" {((MWACThreatCategory)data.ThreatCategory).GetMWACThreatCategory()}";
                }
            }

            return title;
        }

        private static string GetMessage(NotificationType type)
        {
            return type.GetDescription();
        }
        #endregion
    }
}
