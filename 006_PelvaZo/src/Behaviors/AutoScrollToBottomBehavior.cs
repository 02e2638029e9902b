using PelvaZo.Core;

using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// Attached behavior that auto-scrolls a chat ScrollViewer to the bottom
    /// when new messages are added, only if the user was already at the bottom.
    /// </summary>
    public class AutoScrollToBottomBehavior : Microsoft.Xaml.Behaviors.Behavior<ScrollViewer>
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register(nameof(IsEnabled), typeof(bool), typeof(AutoScrollToBottomBehavior), new PropertyMetadata(true));

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Bind this to the ChatMessages collection so the behavior can hook
        /// CollectionChanged to detect new messages and scroll to bottom.
        /// </summary>
        public static readonly DependencyProperty MessagesProperty =
            DependencyProperty.Register(
                nameof(Messages),
                typeof(System.Collections.ObjectModel.ObservableCollection<PelvaZo.ViewModels.ScamGuard.ChatMessageViewModel>),
                typeof(AutoScrollToBottomBehavior),
                new PropertyMetadata(null, OnMessagesChanged));

        public System.Collections.ObjectModel.ObservableCollection<PelvaZo.ViewModels.ScamGuard.ChatMessageViewModel> Messages
        {
            get => (System.Collections.ObjectModel.ObservableCollection<PelvaZo.ViewModels.ScamGuard.ChatMessageViewModel>)GetValue(MessagesProperty);
            set => SetValue(MessagesProperty, value);
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one, so only
        /// the currently bound collection can trigger scrolling.
        /// </summary>
        private static void OnMessagesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (AutoScrollToBottomBehavior)d;

            // Unhook and rehook events on the new collection
            if (e.OldValue is System.Collections.ObjectModel.ObservableCollection<PelvaZo.ViewModels.ScamGuard.ChatMessageViewModel> oldCollection)
            {
                oldCollection.CollectionChanged -= behavior.OnMessagesCollectionChanged;
            }

            if (e.NewValue is System.Collections.ObjectModel.ObservableCollection<PelvaZo.ViewModels.ScamGuard.ChatMessageViewModel> newCollection)
            {
                newCollection.CollectionChanged += behavior.OnMessagesCollectionChanged;
            }
        }

        /// <summary>
        /// Starts true so the first content growth after attach scrolls down even before any scroll
        /// event has recorded a position.
        /// </summary>
        private bool _wasAtBottomBeforeContentChange = true;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.ScrollChanged += OnScrollChanged;

            // If Messages is already set (race condition between binding and behavior attach),
            // hook CollectionChanged immediately so we don't miss messages.
            if (Messages != null)
            {
                Messages.CollectionChanged += OnMessagesCollectionChanged;
            }
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject != null)
            {
                AssociatedObject.ScrollChanged -= OnScrollChanged;
            }

            if (Messages != null)
            {
                Messages.CollectionChanged -= OnMessagesCollectionChanged;
            }

            base.OnDetaching();
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (!IsEnabled || AssociatedObject == null)
            {
                return;
            }

            // If the content grew, scroll to bottom only if user was at the bottom
            if (e.ExtentHeightChange > 0 && _wasAtBottomBeforeContentChange)
            {
                AssociatedObject.ScrollToBottom();
            }
            else if (e.ExtentHeightChange == 0)
            {
                // Only track position during scroll events, not layout events
                _wasAtBottomBeforeContentChange = IsScrolledToBottom();
            }
        }

        private void OnMessagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!IsEnabled || AssociatedObject == null)
            {
                return;
            }

            // Only scroll to bottom when a user message is added (not assistant responses).
            // This keeps the user's sent message visible while still allowing manual scrollback.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // NewItems may be null or hold several items; one user-role item among them is
                // enough to force a scroll.
                bool hasUserMessage = e.NewItems?.OfType<PelvaZo.ViewModels.ScamGuard.ChatMessageViewModel>()
                    .Any(m => m.Role == Role.User) == true;

                if (hasUserMessage)
                {
                    // Forces the next content growth to scroll even if the user had scrolled up,
                    // so a sent message is always brought into view.
                    _wasAtBottomBeforeContentChange = true;

                    // Use Dispatcher to ensure this runs after the UI has updated
                    Application.Current.Dispatcher.BeginInvoke(() =>
                    {
                        AssociatedObject.ScrollToBottom();
                    }, System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }
        }

        /// <summary>
        /// One pixel of tolerance absorbs fractional offsets; with ScrollableHeight 500, an offset
        /// of 499.4 still counts as at the bottom.
        /// </summary>
        private bool IsScrolledToBottom()
        {
            return AssociatedObject.VerticalOffset >= (AssociatedObject.ScrollableHeight - 1);
        }
    }
}
