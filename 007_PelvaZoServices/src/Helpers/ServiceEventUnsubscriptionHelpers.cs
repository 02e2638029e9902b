using System;
using System.Linq;

namespace PelvaZo.Services.Helpers;

/// <summary>
/// Provides helper methods for unsubscribing event handlers from subscribers.
/// </summary>
public static class ServiceEventUnsubscriptionHelpers
{
    /// <summary>
    /// Matches handlers whose target type name ends in "viewmodel" in any letter case. Static
    /// handlers have no target and are never matched.
    /// </summary>
    public static Func<Delegate, bool> DefaultViewModelFilter = item => item?.Target?.GetType().Name.ToLowerInvariant().EndsWith("viewmodel") == true;

    public static void UnsubscribeViewModels<TAction>(this TAction? sourceEvent, Action<TAction> unsubscribe, Func<object, bool>? delegateFilter = null)
        where TAction : Delegate
    {
        if (sourceEvent is null)
        {
            return;
        }

        // A custom filter replaces the default one entirely.
        Func<Delegate, bool> filter = delegateFilter ?? DefaultViewModelFilter;

        // Get all subscribers from the event's invocation list that are handlers of the expected action type
        // Only ViewModels should subscribe to service events
        foreach (var subscriber in sourceEvent.GetInvocationList().Where(item => filter(item)).OfType<TAction>())
        {
            // Unsubscribe from the service event by removing the event handler
            unsubscribe(subscriber);
        }
    }
}
