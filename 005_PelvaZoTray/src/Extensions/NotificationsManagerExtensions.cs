using System;
using System.Linq;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Notifications;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.Tray.Extensions;

/// <summary>
/// Provides extension methods for <see cref="INotificationsManager"/> to facilitate thread-safe
/// subscription to notification events on the UI thread.
/// </summary>
/// <remarks>These extension methods simplify the process of subscribing to changes in notification state and
/// item updates within notification collections, ensuring that callback actions are dispatched to the UI thread when
/// necessary. This helps prevent cross-thread exceptions in UI applications and simplifies event handling logic for
/// consumers. All methods return an <see cref="IDisposable"/> that can be used to unsubscribe from further
/// notifications.</remarks>
public static class NotificationsManagerExtensions
{
    /// <summary>
    /// Subscribes to notification events of the specified type, invoking the provided action on the UI thread.
    /// </summary>
    /// <remarks>If the subscription occurs on a background thread, the action is marshaled to the UI
    /// thread to ensure thread safety for UI updates. Use this method to safely update UI elements in response to
    /// notification changes without blocking or cross-thread exceptions.</remarks>
    /// <param name="notificationsManager">The <see cref="INotificationsManager"/> instance used to manage notification subscriptions.</param>
    /// <param name="type">The type of notification event to subscribe to.</param>
    /// <param name="action">The <see cref="Action"/> to execute when a notification event of the specified type occurs. The action is invoked
    /// on the UI thread.</param>
    /// <param name="filter">An optional predicate to determine whether a specific notification should trigger the action. If null, all
    /// notifications of the specified type trigger the action.</param>
    /// <returns>An <see cref="IDisposable"/> object that represents the subscription. Disposing this object cancels the
    /// subscription.</returns>
    public static IDisposable SubscribeOnUiThread(
        this INotificationsManager notificationsManager,
        BulkChangeType type,
        Action action,
        Func<bool>? filter = null)
    {
        // This captures the dispatcher of the calling thread, so call this on the UI thread. On a
        // background thread without a running message loop, CurrentDispatcher gives a dispatcher
        // whose queued work never runs.
        var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        return notificationsManager.Subscribe(
            type,
            () =>
            {
                // When the notification is raised on the captured thread, the action runs at once
                // and in order with the caller.
                if (dispatcher.CheckAccess())
                {
                    action();
                }
                else
                {
                    // This queues the action and returns without waiting. The action runs later,
                    // after the raising code has moved on.
                    dispatcher.BeginInvoke(action);
                }
            },
            filter);
    }

    /// <summary>
    /// Subscribes to notification events of the specified type, invoking the provided action on the UI
    /// thread.
    /// </summary>
    /// <remarks>If notifications are generated on a background thread, the subscribed action is marshaled
    /// to the UI thread to ensure safe UI updates. This method is useful for scenarios where UI updates must occur in
    /// response to model changes, such as MVVM applications using WPF.</remarks>
    /// <typeparam name="T">The type of object passed to the subscribed action. Must match the type expected by the mapping function.</typeparam>
    /// <param name="notificationsManager">The <see cref="INotificationsManager"/> instance used to manage notification subscriptions.</param>
    /// <param name="type">The type of notification event to subscribe to.</param>
    /// <param name="action">The action to invoke when a matching notification is received. The action is invoked on the UI thread.</param>
    /// <param name="map">A function that converts the received <see cref="IRawNotification"/> into the type expected by the action. Cannot
    /// be null.</param>
    /// <param name="filter">An optional predicate to determine whether a received notification should trigger the action. If null, all
    /// notifications of the specified type trigger the action.</param>
    /// <returns>An <see cref="IDisposable"/> object that manages the lifetime of the subscription. Dispose of this object to
    /// unsubscribe from notifications.</returns>
    public static IDisposable SubscribeOnUiThread<T>(
        this INotificationsManager notificationsManager,
        ItemChangeType type,
        Action<T> action,
        Func<IRawNotification, T> map,
        Func<IRawNotification, bool>? filter = null)
    {
        // The same thread rule applies: the dispatcher belongs to whichever thread subscribes.
        var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        return notificationsManager.Subscribe<T>(
            type,
            (input) =>
            {
                // Here the map has already run on the raising thread. Only the action is moved to
                // the UI thread.
                if (dispatcher.CheckAccess())
                {
                    action(input);
                }
                else
                {
                    // The closure keeps the mapped value, so the queued call sees the input from
                    // this notification and not a later one.
                    dispatcher.BeginInvoke(() => action(input));
                }
            },
            map,
            filter);
    }
}
