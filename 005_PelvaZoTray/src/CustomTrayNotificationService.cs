/*
 * Connects a notification scheduler to the tray window service. When the scheduler reports a
 * notice, a factory turns it into a view name, parameters and tray options, the view is resolved
 * from the container, and the view is handed to the tray service unless notifications are blocked.
 * Blocking is recomputed from game mode, from presentation mode polled on a timer and from system
 * idle. When blocking lifts, the scheduler's next notice is shown. View work is pushed
 * synchronously onto the UI context captured at construction, and the block flag is kept under a
 * lock because timer and event callbacks can arrive on other threads.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Ioc;
using Prism.Regions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using Prism.Events;

namespace PelvaZo.Tray;

public partial class CustomTrayNotificationService : ICustomTrayNotificationService
{
    private readonly ITrayNotificationService _mbTrayNotificationService;
    private readonly IContainerExtension _container;
    private readonly IRTPService _rtpService;
    private readonly IOSFacilities _osFacilities;
    private readonly IValreTec _valreTec;
    private readonly ILogger<CustomTrayNotificationService> _logger;
    private readonly IRegistryService _registryService;
    private readonly IEventAggregator _eventAggregator;
    /// <summary>
    /// Captured so callbacks that run off the UI thread can marshal view work back with Send, which
    /// waits until the delegate has run.
    /// </summary>
    private readonly SynchronizationContext _uiContext;

    /// <summary>
    /// Elapsed runs on a thread-pool thread because no synchronizing object is set, so its handler
    /// must not touch views directly.
    /// </summary>
    private readonly Timer               _presentationModeTimer;
    private readonly INotificationsScheduler _notificationsScheduler;
    /// <summary>
    /// Set on every Show call, including to null when the scheduler has nothing to offer.
    /// </summary>
    private          IRawNotification        _currentNotification;
    private          IRawNotification        _closedNotification;
    /// <summary>
    /// Concurrent because the snooze continuation writes it on a thread-pool thread while Show
    /// reads and removes entries on the UI thread.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<IRawNotification, NavigationParameters> _snoozedParameters = new();

    /// <summary>
    /// Starts true so the first available notice can be shown at once; OnNotificationAvailable and
    /// OnNotificationUnblocked read it to choose between closing the open notice and showing the
    /// next.
    /// </summary>
    private          bool             _notificationClosed = true;
    private readonly ICustomTrayNotificationsFactory _customTrayNotificationsFactory;
    /// <summary>
    /// True while game mode, presentation mode or system idle holds; read and written only under
    /// _blockNotificationLock.
    /// </summary>
    private          bool             _blockNotifications;
    private readonly object            _blockNotificationLock = new object();

    public CustomTrayNotificationService(ITrayNotificationService mbTrayNotificationService, IContainerExtension container, IRTPService rtpService,
        IOSFacilities osFacilities, IValreTec valreTec, ILoggerFactory loggerFactory,
        IRegistryService registryService, INotificationsScheduler notificationsScheduler,
        ICustomTrayNotificationsFactory customTrayNotificationsFactory, IEventAggregator eventAggregator)
    {
        // On any other thread Current is null or a different context type, and construction fails
        // here because every later Send depends on this context.
        _uiContext = SynchronizationContext.Current;
        if (_uiContext is not DispatcherSynchronizationContext)
        {
            throw new InvalidOperationException("CustomTrayNotificationService must be constructed on the UI thread.");
        }

        _mbTrayNotificationService = mbTrayNotificationService;
        _container = container;
        _rtpService = rtpService;
        _osFacilities = osFacilities;
        _valreTec = valreTec;
        _registryService = registryService;
        _customTrayNotificationsFactory = customTrayNotificationsFactory;
        _notificationsScheduler = notificationsScheduler;
        _eventAggregator = eventAggregator;

        _logger = loggerFactory.CreateLogger<CustomTrayNotificationService>();

        _presentationModeTimer = new Timer()
        {
            Enabled = false,
            Interval = 20000
        };

        _presentationModeTimer.Elapsed += CheckPresentationMode;
        // Polling begins at once, so the first presentation-mode check comes 20000 ms (20 s)
        // later.
        _presentationModeTimer.Start();

        // Start and stop share one handler because it rereads all three conditions rather than
        // trusting which event fired.
        _rtpService.GameModeStarted += GameModeChanged;
        _rtpService.GameModeStopped += GameModeChanged;
        _valreTec.SystemIdleStateChanged += OnSystemIdleChanged;
        _mbTrayNotificationService.NotificationDisplayed += OnNotificationDisplayed;
        _mbTrayNotificationService.NotificationClosed += OnNotificationClosed;
        _notificationsScheduler.NotificationAvailable += OnNotificationAvailable;
    }

    public event Action<string>         NotificationDisplayed;
    public event Action<string, string, string> NotificationClosed;

    public void Show(IRawNotification notification)
    {
        // The caller returns only after the view has been handed to the tray service.
        _uiContext.Send(_ =>
        {
            _currentNotification = notification;
            if (notification == null)
            {
                return;
            }

            try
            {
                // A null result means the factory has no view for this notice, and nothing is
                // shown.
                var options = _customTrayNotificationsFactory.Create(notification);
                if (options != null)
                {
                    // A snoozed notice comes back with the parameters its toast had when it was snoozed.
                    Show(options.ViewName, _snoozedParameters.TryRemove(notification, out var snoozedParameters) ? snoozedParameters : options.NavigationParameters,
                        options.TrayConfiguration);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so they never reach the thread that called
                // Show.
                _logger.Warning(ex, $"Failed to create notification view for {notification}");
            }
        }, null);
    }

    public void CloseCurrentNotification(string reason, string ctaName)
    {
        _uiContext.Send(_ => _mbTrayNotificationService.CloseCurrentNotification(reason, ctaName), null);
    }

    /// <summary>
    /// A snooze follows the close of its notice, which already took it off the scheduler; it is
    /// added back once the minutes have passed and is shown from there with the parameters given.
    /// </summary>
    public void NotificationSnoozed(NavigationParameters parameters, int minutes)
    {
        // Read once up front, so a later close during the delay cannot change which notice is
        // added back.
        var snoozed = _closedNotification;
        if (snoozed != null)
        {
            // For example, minutes = 15 adds the notice back after 15 minutes, from a thread-pool
            // thread.
            Task.Delay(TimeSpan.FromMinutes(minutes)).ContinueWith(_ =>
            {
                if (parameters != null)
                {
                    // Stored before Add, so the parameters are already there if Add leads straight
                    // to Show; with a null argument the factory's own parameters are used.
                    _snoozedParameters[snoozed] = parameters;
                }

                _notificationsScheduler.Add(snoozed);
            });
        }
    }

    private void Show(string source, NavigationParameters parameters, TrayNotificationOptions notificationOptions)
    {
        // The view is resolved by name as object, and anything that is not a UserControl is
        // ignored.
        if (_container.Resolve<object>(source) is not UserControl view)
        {
            return;
        }

        // The view is still shown when there are no parameters or no aware view model.
        if (parameters != null && view.DataContext is INotificationAware notificationAware)
        {
            notificationAware.OnNotify(parameters);
        }

        // The tray service puts this view at the front of its queue and closes any notice on
        // display to make room for it.
        _mbTrayNotificationService.ShowNotification(view, notificationOptions);
    }

    private void GameModeChanged()
    {
        SetBlockNotifications(_rtpService.GameMode, _osFacilities.PresentationModeEnabled(), GetSystemIdle());
    }

    private void CheckPresentationMode(object source, ElapsedEventArgs e)
    {
        var presentationModeEnabled = _osFacilities.PresentationModeEnabled();

        SetBlockNotifications(_rtpService.GameMode, presentationModeEnabled, GetSystemIdle());
    }

    private void OnSystemIdleChanged(bool isSystemIdle)
    {
        SetBlockNotifications(_rtpService.GameMode, _osFacilities.PresentationModeEnabled(), GetSystemIdle());
    }

    private void SetBlockNotifications(bool gameModeEnabled, bool presentationModeEnabled, bool systemIdle)
    {
        // Any one condition blocks. Example: game mode off, presentation mode on and idle off
        // gives true.
        var shouldBlock = gameModeEnabled || presentationModeEnabled || systemIdle;

        // Only real transitions act, so repeated ticks with the same result do nothing. True to
        // false shows the next notice, while false to true only sets the flag and leaves an open
        // notice alone.
        if (SetBlockState(shouldBlock))
        {
            // Change around the block so we can actually tell if someone has unblocked.
            if (!shouldBlock)
            {
                OnNotificationUnblocked();
            }
        }
    }

    private bool GetBlockState()
    {
        lock (_blockNotificationLock)
        {
            return _blockNotifications;
        }
    }

    private bool SetBlockState(bool shouldBlock)
    {
        var preferenceChanged = false;

        lock (_blockNotificationLock)
        {
            if (shouldBlock != _blockNotifications)
            {
                _blockNotifications = shouldBlock;
                preferenceChanged = true;
            }
        }

        return preferenceChanged;
    }

    private bool GetSystemIdle()
    {
        // Idle counts toward blocking only when the registry setting is on and the system reports
        // idle.
        return _registryService.GetNotificationsOverrideCategoryEnabled() && _valreTec.IsSystemIdle;
    }

    private void OnNotificationUnblocked()
    {
        _uiContext.Send(_ =>
        {
            // A notice that is still open keeps its place, and the next one waits for its close.
            if (!_notificationClosed)
            {
                return;
            }

            ShowNext();
        }, null);
    }

    private void OnNotificationAvailable(IRawNotification previous, IRawNotification e, string reason)
    {
        // An open notice is displaced: the previous notice is rescheduled by its ID, and the
        // current one is closed with the scheduler's reason and an empty CTA name.
        if (!_notificationClosed)
        {
            _notificationsScheduler.TryReschedule(previous.ID);
            CloseCurrentNotification(reason, string.Empty);
        }
        else if (!GetBlockState())
        {
            // When blocked, nothing is shown now; OnNotificationUnblocked shows the head once the
            // block lifts.
            ShowNext();
        }
    }
    private void ShowNext()
    {
        // Peek leaves the notice in the scheduler, and a null result only clears
        // _currentNotification in Show.
        Show(_notificationsScheduler.Peek());
    }
}
