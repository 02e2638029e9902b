/*
 * Shows one WPF control at a time in its own borderless, topmost, transparent window placed at the
 * screen corner next to the taskbar, and holds later controls in a linked-list queue. Display
 * takes the queue head, sizes the window to the control, positions it and starts the animator. The
 * window closes either through CloseCurrentNotification or when the animator completes. The Closed
 * handler then resets state, raises NotificationClosed with the recorded reason and shows the next
 * entry. A block flag holds back queue heads that don't ignore blocking, and an override category
 * lets a new entry displace queued or displayed entries of the same category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PelvaZo.Tray.Helpers;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace PelvaZo.Tray
{
    using Enums;
	public class TrayNotificationService : ITrayNotificationService, IDisposable
    {
        private readonly ILoggerFactory                              _loggerFactory;
        private readonly TrayNotificationOptions                     _defaultNotificationOptions;
        /// <summary>
        /// Pending entries with the head first; the entry on display has already been removed from
        /// this list.
        /// </summary>
        private readonly LinkedList<Tuple<UserControl, TrayNotificationOptions>> _entries;
        private readonly TrayAnimator                                _animator;
        /// <summary>
        /// While true, ShowNext leaves the head queued unless its options set IgnoreBlocking.
        /// </summary>
        private          bool                                        _blockShowNotifications;
        /// <summary>
        /// Refreshed on every position calculation; Display passes its taskbar position to the
        /// animator.
        /// </summary>
        private          PrimaryMonitorInfo                          _monitorInfo;
        private          Window                                      _window;
        private          Canvas                                      _notificationCanvas;

        /// <summary>
        /// Null whenever no window is open; most entry points use it to choose between showing now
        /// and closing first.
        /// </summary>
        private Tuple<UserControl, TrayNotificationOptions> _notificationOnDisplay;
        /// <summary>
        /// Holds the Id, close reason and CTA name recorded just before a close; the Closed handler
        /// uses them only when the Id matches the notification that closed.
        /// </summary>
        private Tuple<Guid?, string, string> _notificationCloseReason;
        public event EventHandler                           NotificationQueueCleared;

        private event Action NotificationsUnlocked;

        /// <summary>
        /// Called whenever a notification is closed
        /// </summary>
        public event EventHandler<TrayNotificationClosedEventArgs> NotificationClosed;

        /// <summary>
        /// Called whenever a notification is Displayed
        /// </summary>
        public event EventHandler<Guid?> NotificationDisplayed;

        public bool BlockShowNotifications
        {
            get => _blockShowNotifications; set
            {
                // Only a real change does anything, and turning the block on does not close an
                // open notification.
                if (value == _blockShowNotifications) return;

                _blockShowNotifications = value;

                if (!_blockShowNotifications)
                {
                    NotificationsUnlocked?.Invoke();
                }
            }
        }

        /// <summary>
        /// Overloads without options use this shared default object, such as a 5000 ms timeout with
        /// auto-dismiss on.
        /// </summary>
        public TrayNotificationService(ILoggerFactory loggerFactory) : this(loggerFactory, new TrayNotificationOptions())
        {
        }

        public TrayNotificationService(ILoggerFactory loggerFactory, TrayNotificationOptions defaultNotificationOptions)
        {
            _loggerFactory = loggerFactory;
            _animator = new TrayAnimator();
            _animator.AnimationCompleted += AnimationCompleted;
            _entries = new LinkedList<Tuple<UserControl, TrayNotificationOptions>>();
            _defaultNotificationOptions = defaultNotificationOptions;
            _blockShowNotifications = false;

            // Lifting the block shows the queue head only when no window is open, otherwise the
            // next close does it.
            NotificationsUnlocked += () =>
            {
                if (_notificationOnDisplay == null)
                {
                    ShowNext();
                }
            };

            // SystemEvents is static, so this subscription keeps the service reachable until
            // Dispose removes it.
            SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;
        }

        public void EnqueueNotification(UserControl userControl)
        {
            EnqueueNotification(userControl, _defaultNotificationOptions);
        }

        public void EnqueueNotification(UserControl userControl, TrayNotificationOptions options)
        {
            // An auto-dismissing notification is dropped while notifications are blocked
            // or while a notification that does not auto-dismiss is on display
            if(options.AutoDismiss)
            {
                bool? onDisplayAutoDismiss = _notificationOnDisplay?.Item2.AutoDismiss;
                // Example: an auto-dismissing notice that arrives while a notice with AutoDismiss
                // false is shown is discarded rather than queued. A notice with AutoDismiss false
                // always gets queued.
                if (_blockShowNotifications || (onDisplayAutoDismiss.HasValue && !onDisplayAutoDismiss.Value))
                    return;
            }

            // Otherwise add notification to the queue and display next in queue
            var n = new Tuple<UserControl, TrayNotificationOptions>(userControl, options);

            // (1) If the new notification overrides its category 
            if (!string.IsNullOrEmpty(options.OverrideCategory) && _entries.Any())
            {
                // Queued entries of the same category are dropped before the new entry is added.
                RemoveNotificationsByCategoryName(options.OverrideCategory);
            }

            // (2) If the currently displayed category is the same as the override category, we persist our
            //     recently added override category notification to the front of the line and remove the current,
            //     Go down the animation, and pop the latest in
            string currentlyDisplayedNotificationCategory = _notificationOnDisplay?.Item2?.OverrideCategory;

            // Example: the queue is [A(cat x), B], C(cat x) is displayed and D(cat x) arrives. A
            // was removed above, D goes in front giving [D, B], and C is closed with "replace" so
            // the Closed handler shows D. A null category on the new entry never matches here.
            if (!string.IsNullOrEmpty(currentlyDisplayedNotificationCategory) &&
                string.Equals(currentlyDisplayedNotificationCategory, options.OverrideCategory))
            {
                _entries.AddFirst(n);
                CloseCurrentNotification("replace");
            }
            else
            {
                _entries.AddLast(n);
            }

            // If a window is open, the new entry waits for it to close.
            if (_notificationOnDisplay == null)
            {
                ShowNext();
            }
        }

        public void ShowNotification(UserControl userControl)
        {
            ShowNotification(userControl, _defaultNotificationOptions);
        }

        public void ShowNotification(UserControl userControl, TrayNotificationOptions options)
        {
            // Jumps ahead of all queued entries, bypassing the category and drop rules of
            // EnqueueNotification.
            _entries.AddFirst(new Tuple<UserControl, TrayNotificationOptions>(userControl, options));

            if (_notificationOnDisplay == null)
            {
                ShowNext();
            }
            else
            {
                // The Closed handler then shows the head, which is now this entry, unless blocking
                // holds it back.
                CloseCurrentNotification("remove");
            }
        }

        public void ShowNotification(UserControl userControl, bool clearQueue)
        {
            ShowNotification(userControl, clearQueue, _defaultNotificationOptions);
        }

        public void ShowNotification(UserControl userControl, bool clearQueue, TrayNotificationOptions options)
        {
            if (clearQueue)
            {
                // Only pending entries are dropped; the notification on display is closed by the
                // call below.
                _entries.Clear();
            }
            ShowNotification(userControl, options);
        }

        /// <summary>
        /// Closes the current notification
        /// </summary>
        /// <paramref name="closeReason"/>
        /// <paramref name="ctaName"/>
        public void CloseCurrentNotification(string closeReason = "", string ctaName = "")
        {

            // The close reason is used by hackish notification service code to forward the CTA name to down the Mediator chain
            _notificationCloseReason = new Tuple<Guid?, string, string>(_notificationOnDisplay?.Item2?.Id, closeReason, ctaName);
            // The Closed handler reads the reason recorded just above; with no window open, the
            // call only records it.
            _window?.Close();
        }

        public void Dispose()
        {
            SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
        }

        private void ShowNext()
        {
            if (!_entries.Any())
            {
                return;
            }

            var head = _entries.First.Value;

            // A held head stays queued, and lifting the block or the next close retries it.
            if (_blockShowNotifications && !head.Item2.IgnoreBlocking)
            {
                return;
            }

            // Removed before Display so the queue never holds the entry on display.
            _entries.RemoveFirst();
            Display(head);
        }
        private void CreateTrayWindow(string windowTitle)
        {
            // Each notification gets a new canvas and window, and the Closed handler releases the
            // previous ones.
            _notificationCanvas = new Canvas();

            // WPF requires WindowStyle.None when AllowsTransparency is true, and ShowActivated
            // false leaves keyboard focus where it was.
            _window = new Window
            {
                WindowStyle = WindowStyle.None,
                WindowStartupLocation = WindowStartupLocation.Manual,
                AllowsTransparency = true,
                Background = Brushes.Transparent,
                ShowInTaskbar = false,
                Title = windowTitle,
                Opacity = 1,
                Topmost = true,
                ShowActivated = false,
                Content = _notificationCanvas
            };

            // These three handlers are removed again in HandleTrayWindowOnClosed.
            _window.Closed += HandleTrayWindowOnClosed;
            _window.MouseEnter += HandleTrayWindowOnMouseEnter;
            _window.MouseLeave += HandleTrayWindowOnMouseLeave;
        }

        private void Display(Tuple<UserControl, TrayNotificationOptions> entry)
        {
            _notificationOnDisplay = entry;

            CreateTrayWindow(entry.Item2.WindowTitle);
            
            // Call Measure() on content to ensure desired size is correct.
            var contentControl = _notificationOnDisplay.Item1;
            var options = _notificationOnDisplay.Item2;

            // Measuring with unlimited space yields the control's natural size, for example 300 x
            // 100, and the canvas and window take exactly that size.
            contentControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _notificationCanvas.Width = contentControl.DesiredSize.Width;
            _notificationCanvas.Height = contentControl.DesiredSize.Height;
            _window.Width = _notificationCanvas.Width;
            _window.Height = _notificationCanvas.Height;
            _notificationCanvas.Children.Add(contentControl);

            // This call must come before Animate, which reads the _monitorInfo that this call
            // sets; on the first display that field is still null.
            CalculateAndSetWindowPosition(options);

            _animator.Animate(_window, contentControl, _monitorInfo.Position, options);

            // Shown only after sizing and positioning, so the window appears in place; subscribers
            // then get the entry's Id.
            _window.Show();

            NotificationDisplayed?.Invoke(this, entry.Item2?.Id);
        }

        // Called whenever a change to the main monitor has changed
        private void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            // Only a displayed notification is adjusted; queued ones are measured and placed when
            // they are shown.
            if (_window != null && _notificationOnDisplay != null)
            {
                var contentControl = _notificationOnDisplay.Item1;
                contentControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _notificationCanvas.Width = contentControl.DesiredSize.Width;
                _notificationCanvas.Height = contentControl.DesiredSize.Height;
                _window.Width = _notificationCanvas.Width;
                _window.Height = _notificationCanvas.Height;

                CalculateAndSetWindowPosition(_notificationOnDisplay.Item2);
            }
        }

        private void CalculateAndSetWindowPosition(TrayNotificationOptions options)
        {
            // Rebuilt on each call, so monitor and taskbar changes are picked up.
            _monitorInfo = new PrimaryMonitorInfo(_loggerFactory);
            Point point;

            switch (_monitorInfo.Position)
            {
                // Bottom example: geometry right 1920, bottom 1040, EdgeMargin 10 and a 300 x 100
                // window give the point (1910, 1030), so Top is 930 and Left is 1610. Unknown,
                // Right and default use the same bottom-right corner.
                case TaskbarPosition.Unknown:
                case TaskbarPosition.Bottom:
                    point = new Point(_monitorInfo.Geometry.Right, _monitorInfo.Geometry.Bottom);

                    // We use the taskbar edge margin to offset where we start our calculations for window placement
                    point.Offset(-options.EdgeMargin, -options.EdgeMargin);

                    _window.Top = point.Y - _window.Height;
                    _window.Left = point.X - _window.Width;
                    break;
                case TaskbarPosition.Left:
                    // Left bottom
                    point = new Point(_monitorInfo.Geometry.Left, _monitorInfo.Geometry.Bottom);

                    // We use the taskbar edge margin to offset where we start our calculations for window placement
                    point.Offset(options.EdgeMargin, -options.EdgeMargin);

                    _window.Top = point.Y - _window.Height;
                    // The left edge plus the margin, for example 0 + 10 = 10; the window grows
                    // rightwards from there.
                    _window.Left = point.X;
                    break;
                case TaskbarPosition.Right:
                    // Right bottom
                    point = new Point(_monitorInfo.Geometry.Right, _monitorInfo.Geometry.Bottom);

                    // We use the taskbar edge margin to offset where we start our calculations for window placement
                    point.Offset(-options.EdgeMargin, -options.EdgeMargin);

                    _window.Top = point.Y - _window.Height;
                    _window.Left = point.X - _window.Width;
                    break;
                case TaskbarPosition.Top:
                    // top right
                    point = new Point(_monitorInfo.Geometry.Right, _monitorInfo.Geometry.Top);

                    // We use the taskbar edge margin to offset where we start our calculations for window placement
                    point.Offset(-options.EdgeMargin, options.EdgeMargin);

                    // The top edge plus the margin, so the window hangs down from just below the
                    // taskbar.
                    _window.Top = point.Y;
                    _window.Left = point.X - _window.Width;
                    break;
                default:
                    point = new Point(_monitorInfo.Geometry.Right, _monitorInfo.Geometry.Bottom);

                    // We use the taskbar edge margin to offset where we start our calculations for window placement
                    point.Offset(-options.EdgeMargin, -options.EdgeMargin);

                    _window.Top = point.Y - _window.Height;
                    _window.Left = point.X - _window.Width;
                    break;
            }
        }

        private void HandleTrayWindowOnClosed(object sender, EventArgs e)
        {
            // Stops this window's animation before the next Display starts a new one.
            _animator.StopAnimation();

            // Detach events
            if (sender is Window window)
            {
                (window.Content as Canvas)?.Children.Clear();
                // The canvas was emptied just above, which frees the control from its single WPF
                // parent so a later window can host it again.
                window.Content = null;
                window.Closed -= HandleTrayWindowOnClosed;
                window.MouseEnter -= HandleTrayWindowOnMouseEnter;
                window.MouseLeave -= HandleTrayWindowOnMouseLeave;
            }

            Guid? currentNotificationGuid = _notificationOnDisplay?.Item2?.Id;

            // Cache deets
            var args = new TrayNotificationClosedEventArgs { Guid = currentNotificationGuid};
            // The recorded reason applies only when its Id matches the closing notification.
            // Otherwise, for example when the window was closed some other way, the reason is
            // "app_shutdown" and the CTA name is empty.
            args.CloseReason = 
                _notificationCloseReason?.Item1 == currentNotificationGuid
                    ? _notificationCloseReason?.Item2
                    : "app_shutdown";
            args.CtaName =
                _notificationCloseReason?.Item1 == currentNotificationGuid
                    ? _notificationCloseReason?.Item3
                    : string.Empty;

            // Cleared before NotificationClosed is raised, so handlers that show or enqueue a
            // notification find nothing on display and can show it at once.
            _window = null;
            _notificationOnDisplay = null;
            _notificationCloseReason = null;

            NotificationClosed?.Invoke(this, args);
            // Raised after the close event and only when nothing is pending.
            if (!_entries.Any())
            {
                NotificationQueueCleared?.Invoke(this, EventArgs.Empty);
            }
            // Continues with the queue head, subject to the block flag.
            ShowNext();
        }

        private void HandleTrayWindowOnMouseLeave(object sender, MouseEventArgs e)
        {
            if (_notificationOnDisplay == null || _notificationOnDisplay.Item2 == null)
            {
                return;
            }

            // Only auto-dismissing notifications with mouse lock react; leaving asks the animator
            // to restart the display timeout.
            if (_notificationOnDisplay.Item2.MouseOverLocksNotification && _notificationOnDisplay.Item2.AutoDismiss)
            {
                _animator.RestartDisplayTimeout();
            }
        }

        private void HandleTrayWindowOnMouseEnter(object sender, MouseEventArgs e)
        {
            if (_notificationOnDisplay == null || _notificationOnDisplay.Item2 == null)
            {
                return;
            }

            // Hovering pushes the entry animation forward and pauses the countdown until the mouse
            // leaves.
            if (_notificationOnDisplay.Item2.MouseOverLocksNotification && _notificationOnDisplay.Item2.AutoDismiss)
            {
                _animator.ForwardInAnimation();
                _animator.PauseDisplayTimeout();
            }
        }

        private void AnimationCompleted(object sender, EventArgs e)
        {
            // Records "auto_dismiss" for the current Id so the Closed handler reports it with an
            // empty CTA name.
            _notificationCloseReason = new Tuple<Guid?, string, string>(_notificationOnDisplay?.Item2?.Id, "auto_dismiss", "");
            _window?.Close();
        }

        private void RemoveNotificationsByCategoryName(string removeCategory)
        {
            // Scans only queued entries; the displayed entry is left to the caller.
            LinkedListNode<Tuple<UserControl, TrayNotificationOptions>> next = _entries.First;
            while (next != null)
            {
                string overrideCategory = next.Value.Item2.OverrideCategory;
                if (!string.IsNullOrEmpty(overrideCategory) && overrideCategory == removeCategory)
                {
                    // The following node is taken before removal, because a node that has been
                    // removed reports a null Next.
                    LinkedListNode<Tuple<UserControl, TrayNotificationOptions>> temp = next;
                    next = next.Next;
                    _entries.Remove(temp);
                }
                else
                {
                    next = next.Next;
                }
            }
        }
	}
}
