/*
 * Drives the notification center side panel: on navigation it loads the manager's notifications
 * into item view models, keeps that list in step with manager change events while the panel is
 * shown, and tears everything down when the panel is left or closed. The Notifications collection
 * is replaced on each load, so the handlers always go through the property, and CollectionChanged
 * is wired to recompute which item ends each date group. Clicking an item runs an action chosen by
 * notification type that opens a tab of the detection history modal, unless tamper protection
 * reports that tab as locked. Delete-all and mark-all only ask the manager, and their results
 * reach the list as bulk change events.
 */
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Tray.Extensions;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using PelvaZo.Services.Dto.Notifications;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels.Notifications
{
    /// <summary>
    /// View model for the Notifications Center side panel
    /// </summary>
    public class NotificationsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        #region Private fields
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly INotificationsManager _notificationsManager;
        private readonly ITamperProtectionService _tamperProtectionService;

        private DelegateCommand _deleteAllCommand;
        private DelegateCommand _markAllAsReadCommand;
        private DelegateCommand<string> _closeNotificationsCenterCommand;

        /// <summary>
        /// Starts empty so that Cleanup, which disposes these handles, works even before any
        /// subscription was made; SubscribeToNotifications replaces the whole list.
        /// </summary>
        private List<IDisposable> _subscriptions = new List<IDisposable>();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator">Event aggregator service</param>
        /// <param name="dialogService">Dialog service</param>
        /// <param name="notificationsManager">Notification Manager service interface</param>
        /// <param name="amplitudeService">Amplitude Service interface</param>
        public NotificationsViewModel(
            IEventAggregator eventAggregator,
            IDialogService dialogService,
            INotificationsManager notificationsManager,
            IAmplitudeService amplitudeService,
            ITamperProtectionService tamperProtectionService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _notificationsManager = notificationsManager;
            _amplitudeService = amplitudeService;
            _tamperProtectionService = tamperProtectionService;

            // An empty collection until the first navigation, so bindings see a valid list and
            // NotificationsAvailable reads false; LoadNotifications swaps in a new one.
            Notifications = new ObservableCollection<NotificationsItemViewModel>();
        }
        #region INavigationAware

        /// <inheritdoc />
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Loading comes first because it installs the new collection and its CollectionChanged
            // handler; the subscriptions made next deliver later changes into that collection.
            LoadNotifications();
            SubscribeToNotifications();

            // Announces that the center is open; Cleanup publishes the matching closed event.
            _eventAggregator.GetEvent<NotificationsCenterOpenedEvent>().Publish();

            // Records an analytics event for opening the panel; OnNavigatedFrom records the
            // closing one.
            _amplitudeService.AddEvent("Show NotificationsHistory");
        }

        /// <inheritdoc />
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        /// <inheritdoc />
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Cleanup may already have run from CloseNotificationsCenter; a repeat removes a
            // handler that is no longer attached, clears an empty list and disposes no
            // subscriptions, then publishes the closed event again.
            Cleanup();
            _amplitudeService.AddEvent("Close NotificationsHistory");
        }
        #endregion

        /// <summary>
        /// Collection of all notification view models
        /// </summary>
        public ObservableCollection<NotificationsItemViewModel> Notifications { get; private set; }

        /// <summary>
        /// Command to delete all notifications
        /// </summary>
        public DelegateCommand DeleteAllCommand => _deleteAllCommand ?? (_deleteAllCommand = new DelegateCommand(OnDeleteAll));

        /// <summary>
        /// Command to mark all notifications as read
        /// </summary>
        public DelegateCommand MarkAllAsReadCommand => _markAllAsReadCommand ?? (_markAllAsReadCommand = new DelegateCommand(OnMarkAllAsRead));

        /// <summary>
        /// Command to close the Notifications Center panel
        /// </summary>
        public DelegateCommand<string> CloseNotificationsCenterCommand => _closeNotificationsCenterCommand ?? (_closeNotificationsCenterCommand = new DelegateCommand<string>(CloseNotificationsCenter));

        /// <summary>
        /// Nothing raises this when the list changes by itself; UpdateGroupItems raises it after
        /// the load and after each collection change while the handler is attached.
        /// </summary>
        public bool NotificationsAvailable => Notifications?.Any() ?? false;

        /// <inheritdoc />
        public bool KeepAlive => false;

        #region Command Execution Methods
        private void OnDeleteAll()
        {
            ShowDeletionDialog();
        }

        private void ShowDeletionDialog()
        {
            // setup confirmation dialog parameters
            var parameters = new DialogParameters
            {
                { "header", TranslationService.GetValue("DeleteAllNotificationsTitle") },
                { "body", TranslationService.GetValue("DeleteAllNotificationsContent") },
                { "buttonTextPrimary", TranslationService.GetValue("DeleteAllNotificationsPrimaryButtonText") },
                { "buttonTextSecondary", TranslationService.GetValue("No") },
                { "buttonResultPrimary", ButtonResult.Yes},
                { "buttonResultSecondary", ButtonResult.No },
                { "title"  , "DeleteAllNotificationsTitle" },
                { "height"  , 212  },
                { "width"  , 456 },
                { "automationID","dialogDeleteAllNotificationsConfirmation"}
            };

            // The callback acts only on the Yes result mapped to the primary button, so No or
            // closing the dialog changes nothing. The local list is not touched here;
            // OnItemsRemoved clears it when the manager reports the bulk removal.
            _dialogService.ShowDialog("SimpleDialog", parameters, r =>
            {
                if (r.Result == ButtonResult.Yes)
                {
                    _notificationsManager.RemoveAll();
                }
            });
        }

        private void OnMarkAllAsRead()
        {
            // Only asks the manager; OnItemsRead updates the items when the manager reports the
            // bulk change.
            _notificationsManager.MarkAllAsRead();
        }

        private void OnItemsRemoved()
        {
            // Clear raises CollectionChanged, so UpdateGroupItems runs on the empty list and
            // NotificationsAvailable turns false.
            Notifications.Clear();
        }

        private void OnItemsRead()
        {
            foreach (var notification in Notifications)
            {
                // Each item raises its own IsRead change; the collection itself does not change,
                // so the grouping is not recomputed.
                notification.IsRead = true;
            }
        }

        private void OnItemAdded(NotificationsItemViewModel item)
        {
            // Index 0 keeps the newest item first; the insert fires CollectionChanged, which
            // recomputes group ends for the new item and for the item it may displace.
            Notifications.Insert(0, item);
        }

        private void OnItemRemoved(string id)
        {
            // If no item has that id, FirstOrDefault gives null and Remove finds nothing to
            // remove, so the list stays unchanged.
            Notifications.Remove(Notifications.FirstOrDefault(data => data.Id == id));
        }

        private void OnItemRead(string id)
        {
            var item = Notifications.FirstOrDefault(data => data.Id == id);
            if (item is not null)
            {
                item.IsRead = true;
            }
        }

        private void LoadNotifications()
        {
            var notificationData = _notificationsManager.GetNotificationCenterNotifications();
            // Builds one item view model per notification, in the order the manager returns them,
            // each with its click action from CreateNotificationsItem.
            Notifications = new ObservableCollection<NotificationsItemViewModel>(notificationData.Select(CreateNotificationsItem));

            UpdateGroupItems();
            // Attached after UpdateGroupItems, so the initial pass runs once; from here on every
            // add, remove or clear recomputes the group ends.
            Notifications.CollectionChanged += OnNotificationsCollectionChanged;
            // Notifications has a plain private setter, so the view learns of the new collection
            // only through this call.
            RaisePropertyChanged(nameof(Notifications));
        }

        private void CloseNotificationsCenter(string automationId)
        {
            // Asks the host to close the modal, then cleans up directly; if navigation away
            // follows, OnNavigatedFrom runs Cleanup again.
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
            Cleanup();
        }
        #endregion

        //
        // Maintain IsLastItemInGroup property on items
        //
        private void UpdateGroupItems()
        {
            // Sorting by date descending before grouping matters: GroupBy keeps the element order
            // within each group, so the last element of each group is its oldest item. Example:
            // two items from today at 10:00 and 09:00 and one from yesterday give groups [10:00,
            // 09:00] and [yesterday], so the 09:00 item and the yesterday item get
            // IsLastItemInGroup true.
            var groups = Notifications
                .OrderByDescending(notification => notification.Date) // Ensure descending order by date
                .GroupBy(notification => notification.NotificationGroup) // Group notifications by NotificationGroup
                .Select(group => group.ToList());

            foreach (var group in groups)
            {
                for (var i = 0; i < group.Count; i++)
                {
                    // Every item is set, not just the last one, so an item that stopped being last
                    // after an insert is reset to false.
                    group[i].IsLastItemInGroup = i == group.Count - 1;
                }
            }

            RaisePropertyChanged(nameof(NotificationsAvailable));
        }

        private void OnNotificationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateGroupItems();
        }

        //
        // Filter Notification By Type
        //
        private bool FilterNotifications(IRawNotification notification)
        {
            // Only include notification types lower than 11 or 24
            return (notification?.NotificationType) is
                < (NotificationType)11 or (NotificationType)24;
        }

        #region Event Subscription
        private void SubscribeToNotifications()
        {
            // Each subscription runs its handler on the UI thread, passing the raw notification
            // through FilterNotifications and then a projection: a new item view model for
            // additions, and just the ID for read and removed changes. The two bulk subscriptions
            // take neither a filter nor a payload. The returned handles are kept so that Cleanup
            // can dispose them.
            _subscriptions = new List<IDisposable>
            {
                _notificationsManager.SubscribeOnUiThread<NotificationsItemViewModel>(ItemChangeType.Added, OnItemAdded, CreateNotificationsItem, FilterNotifications),
                _notificationsManager.SubscribeOnUiThread<string>(ItemChangeType.Read, OnItemRead, data => data.ID, FilterNotifications),
                _notificationsManager.SubscribeOnUiThread<string>(ItemChangeType.Removed, OnItemRemoved, data => data.ID, FilterNotifications),
                _notificationsManager.SubscribeOnUiThread(BulkChangeType.MarkedAsRead, OnItemsRead),
                _notificationsManager.SubscribeOnUiThread(BulkChangeType.Removed, OnItemsRemoved)
            };
        }

        private void UnsubscribeFromNotifications()
        {
            // Disposing a handle ends its subscription; clearing afterwards means a second call
            // disposes nothing.
            _subscriptions.ForEach(sub => sub.Dispose());
            _subscriptions.Clear();
        }
        #endregion

        private void Cleanup()
        {
            // The handler is detached before Clear so that clearing on close does not rerun
            // UpdateGroupItems. Subscriptions are ended next so that no late change lands in the
            // cleared list, and the closed event is published last.
            Notifications.CollectionChanged -= OnNotificationsCollectionChanged;
            Notifications.Clear();
            UnsubscribeFromNotifications();
            _eventAggregator.GetEvent<NotificationsCenterClosedEvent>().Publish();
        }

        private NotificationsItemViewModel CreateNotificationsItem(IRawNotification rawNotification)
        {
            // Picks the click action by the runtime type of the notification; unlisted types get
            // null, and clicking such an item only marks it read.
            var action = rawNotification switch
            {
                ExploitBlockedNotification => (Action)ShowHistoryTab,
                WebsiteBlockedNotification => ShowScanAndDetectionsTab,
                ArwThreatNotification => ShowQuarantineTab,
                QuarantineItemAddedNotification => ShowQuarantineTab,
                RtpThreatNotification => ShowQuarantineTab,
                MwacActionPromptedNotification => ShowScanAndDetectionsTab,
                RtpActionPromptedNotification => ShowScanAndDetectionsTab,
                _ => null // No action for unhandled notifications
            };

            // Every item shares this manager and aggregator; the action is invoked from the item's
            // MarkAsReadCommand.
            return new NotificationsItemViewModel(rawNotification, _notificationsManager, _eventAggregator, action);
        }

        private void ShowHistoryTab()
        {
            // Opens the History tab only when the tamper protection service does not report
            // history as locked; otherwise nothing is published.
            if (!_tamperProtectionService.IsHistoryLocked(true))
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.DetectionHistory,
                        new NavigationParameters
                        {
                            {"tab", DetectionHistoryTab.History}
                        });
            }
        }

        private void ShowScanAndDetectionsTab()
        {
            // Follows the same pattern, gated on the scan and detections lock, and opens the
            // AllowList tab of the detection history modal.
            if (!_tamperProtectionService.IsScanAndDetectionsLocked(true))
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.DetectionHistory,
                        new NavigationParameters
                        {
                            {"tab", DetectionHistoryTab.AllowList}
                        });
            }
        }

        private void ShowQuarantineTab()
        {
            // Gated on the quarantine lock; opens the QuarantinedItems tab.
            if (!_tamperProtectionService.IsQuarantineLocked(true))
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.DetectionHistory,
                        new NavigationParameters
                        {
                            {"tab", DetectionHistoryTab.QuarantinedItems}
                        });
            }
        }
    }
}
