// Stand-in for Prism.Core's event aggregator (Prism.Events): events that deliver to their subscribers.
namespace Prism.Events;

/// <summary>Where a subscriber's action runs.</summary>
public enum ThreadOption
{
    PublisherThread,
    UIThread,
    BackgroundThread
}

public interface IEventAggregator
{
    TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
}

/// <summary>Hands out one instance of each event type.</summary>
public class EventAggregator : IEventAggregator
{
    private readonly Dictionary<Type, EventBase> _events = new();

    // The context of the thread that built the aggregator (the UI thread in the program).
    private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

    public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
    {
        lock (_events)
        {
            if (!_events.TryGetValue(typeof(TEventType), out var existing))
            {
                existing = new TEventType { SynchronizationContext = _synchronizationContext };
                _events[typeof(TEventType)] = existing;
            }

            return (TEventType)existing;
        }
    }
}

/// <summary>Identifies a subscription; disposing it unsubscribes.</summary>
public sealed class SubscriptionToken : IEquatable<SubscriptionToken>, IDisposable
{
    private readonly Guid _token = Guid.NewGuid();
    private Action<SubscriptionToken> _unsubscribe;

    public SubscriptionToken(Action<SubscriptionToken> unsubscribe) => _unsubscribe = unsubscribe;

    public bool Equals(SubscriptionToken other) => other != null && _token == other._token;

    public override bool Equals(object obj) => Equals(obj as SubscriptionToken);

    public override int GetHashCode() => _token.GetHashCode();

    public void Dispose()
    {
        _unsubscribe?.Invoke(this);
        _unsubscribe = null;
    }
}

/// <summary>Keeps the subscriptions of one event and delivers payloads to them.</summary>
public abstract class EventBase
{
    private readonly List<Subscription> _subscriptions = new();

    public SynchronizationContext SynchronizationContext { get; set; }

    private sealed class Subscription
    {
        public SubscriptionToken Token;
        public Delegate Action;
        public Action<object> Invoke;
        public ThreadOption ThreadOption;
    }

    /// <summary>
    /// Subscribers are held by strong references until they are unsubscribed, unlike Prism, whose
    /// default subscriptions hold the action weakly so that a collected subscriber drops out.
    /// </summary>
    private protected SubscriptionToken InternalSubscribe(Delegate action, Action<object> invoke, ThreadOption threadOption)
    {
        ArgumentNullException.ThrowIfNull(action);
        var token = new SubscriptionToken(Unsubscribe);
        lock (_subscriptions)
        {
            _subscriptions.Add(new Subscription { Token = token, Action = action, Invoke = invoke, ThreadOption = threadOption });
        }

        return token;
    }

    private protected void InternalPublish(object payload)
    {
        Subscription[] subscriptions;
        lock (_subscriptions)
        {
            subscriptions = _subscriptions.ToArray();
        }

        foreach (var subscription in subscriptions)
        {
            switch (subscription.ThreadOption)
            {
                case ThreadOption.BackgroundThread:
                    Task.Run(() => subscription.Invoke(payload));
                    break;
                // Prism always posts UIThread subscriptions to the context, so they run later,
                // while here they run at once when the publisher is already on that context.
                case ThreadOption.UIThread when SynchronizationContext != null && SynchronizationContext != SynchronizationContext.Current:
                    SynchronizationContext.Post(_ => subscription.Invoke(payload), null);
                    break;
                default:
                    // Publisher thread; also the UI thread when the publisher is already on it or no UI
                    // context was captured (no WPF dispatcher, as in tests).
                    subscription.Invoke(payload);
                    break;
            }
        }
    }

    public virtual void Unsubscribe(SubscriptionToken token)
    {
        lock (_subscriptions)
        {
            _subscriptions.RemoveAll(s => s.Token.Equals(token));
        }
    }

    private protected void InternalUnsubscribe(Delegate action)
    {
        lock (_subscriptions)
        {
            var match = _subscriptions.FirstOrDefault(s => s.Action.Equals(action));
            if (match != null)
            {
                _subscriptions.Remove(match);
            }
        }
    }
}

/// <summary>An event without payload.</summary>
public class PubSubEvent : EventBase
{
    public SubscriptionToken Subscribe(Action action) => Subscribe(action, ThreadOption.PublisherThread);

    public SubscriptionToken Subscribe(Action action, ThreadOption threadOption) =>
        InternalSubscribe(action, _ => action(), threadOption);

    public virtual void Publish() => InternalPublish(null);

    public virtual void Unsubscribe(Action subscriber) => InternalUnsubscribe(subscriber);
}

/// <summary>An event carrying a payload of type <typeparamref name="TPayload"/>.</summary>
public class PubSubEvent<TPayload> : EventBase
{
    public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread);

    public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) =>
        InternalSubscribe(action, payload => action((TPayload)payload), threadOption);

    public virtual void Publish(TPayload payload) => InternalPublish(payload);

    public virtual void Unsubscribe(Action<TPayload> subscriber) => InternalUnsubscribe(subscriber);
}
