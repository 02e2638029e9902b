// Stand-in for Microsoft.Xaml.Behaviors.Wpf: behaviors, trigger actions and the Interaction attached collections.
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors;

/// <summary>Something that is attached to one element at a time.</summary>
public interface IAttachedObject
{
    DependencyObject AssociatedObject { get; }

    void Attach(DependencyObject dependencyObject);

    void Detach();
}

/// <summary>Adds behaviour to the element it is attached to.</summary>
public abstract class Behavior : Animatable, IAttachedObject
{
    private DependencyObject _associatedObject;

    DependencyObject IAttachedObject.AssociatedObject => _associatedObject;

    protected DependencyObject AssociatedObjectInternal => _associatedObject;

    /// <summary>
    /// Unlike the library's Behavior, this Attach checks no element type, so Behavior&lt;T&gt;
    /// accepts any element and fails later, with an InvalidCastException, when AssociatedObject is
    /// read, where the library throws on attach.
    /// </summary>
    public void Attach(DependencyObject dependencyObject)
    {
        if (ReferenceEquals(dependencyObject, _associatedObject))
        {
            return;
        }

        if (_associatedObject != null)
        {
            throw new InvalidOperationException("The behavior is already attached to another element.");
        }

        _associatedObject = dependencyObject;
        OnAttached();
    }

    public void Detach()
    {
        if (_associatedObject == null)
        {
            return;
        }

        OnDetaching();
        _associatedObject = null;
    }

    /// <summary>Called after the behavior is attached to its element.</summary>
    protected virtual void OnAttached()
    {
    }

    /// <summary>Called when the behavior is being detached from its element, before it is.</summary>
    protected virtual void OnDetaching()
    {
    }

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}

/// <summary>A behavior for elements of type <typeparamref name="T"/>.</summary>
public abstract class Behavior<T> : Behavior where T : DependencyObject
{
    protected T AssociatedObject => (T)AssociatedObjectInternal;
}

/// <summary>An action that a trigger runs.</summary>
public abstract class TriggerAction : Animatable, IAttachedObject
{
    private DependencyObject _associatedObject;

    DependencyObject IAttachedObject.AssociatedObject => _associatedObject;

    protected DependencyObject AssociatedObjectInternal => _associatedObject;

    /// <summary>
    /// The library's TriggerAction throws when it is attached to a second element, while this stub
    /// silently moves to the new one.
    /// </summary>
    public void Attach(DependencyObject dependencyObject)
    {
        _associatedObject = dependencyObject;
        OnAttached();
    }

    public void Detach()
    {
        OnDetaching();
        _associatedObject = null;
    }

    /// <summary>
    /// The library skips Invoke when the action's IsEnabled is false, while this stub has no
    /// IsEnabled and always invokes.
    /// </summary>
    internal void CallInvoke(object parameter) => Invoke(parameter);

    protected abstract void Invoke(object parameter);

    protected virtual void OnAttached()
    {
    }

    protected virtual void OnDetaching()
    {
    }

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}

/// <summary>A trigger action for elements of type <typeparamref name="T"/>.</summary>
public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
{
    protected T AssociatedObject => (T)AssociatedObjectInternal;
}

/// <summary>A collection whose items are attached to the collection's element.</summary>
public abstract class AttachableCollection<T> : FreezableCollection<T>, IAttachedObject where T : DependencyObject, IAttachedObject
{
    private readonly List<T> _attached = new();

    protected AttachableCollection() => ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;

    public DependencyObject AssociatedObject { get; private set; }

    public void Attach(DependencyObject dependencyObject)
    {
        AssociatedObject = dependencyObject;
        foreach (var item in this)
        {
            AttachItem(item);
        }
    }

    public void Detach()
    {
        foreach (var item in _attached.ToList())
        {
            DetachItem(item);
        }

        AssociatedObject = null;
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        foreach (var item in _attached.Where(i => !Contains(i)).ToList())
        {
            DetachItem(item);
        }

        if (AssociatedObject != null)
        {
            foreach (var item in this)
            {
                AttachItem(item);
            }
        }
    }

    private void AttachItem(T item)
    {
        if (!_attached.Contains(item))
        {
            _attached.Add(item);
            item.Attach(AssociatedObject);
        }
    }

    private void DetachItem(T item)
    {
        _attached.Remove(item);
        item.Detach();
    }

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}

public sealed class BehaviorCollection : AttachableCollection<Behavior>
{
}

public sealed class TriggerActionCollection : AttachableCollection<TriggerAction>
{
}

public sealed class TriggerCollection : AttachableCollection<TriggerBase>
{
}

/// <summary>Runs its actions when it fires.</summary>
[ContentProperty("Actions")]
public abstract class TriggerBase : Animatable, IAttachedObject
{
    protected TriggerBase() => Actions = new TriggerActionCollection();

    public TriggerActionCollection Actions { get; }

    public DependencyObject AssociatedObject { get; private set; }

    public void Attach(DependencyObject dependencyObject)
    {
        AssociatedObject = dependencyObject;
        Actions.Attach(dependencyObject);
        OnAttached();
    }

    public void Detach()
    {
        OnDetaching();
        Actions.Detach();
        AssociatedObject = null;
    }

    protected void InvokeActions(object parameter)
    {
        foreach (var action in Actions)
        {
            action.CallInvoke(parameter);
        }
    }

    protected virtual void OnAttached()
    {
    }

    protected virtual void OnDetaching()
    {
    }

    protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
}

/// <summary>Fires when the element raises the event named <see cref="EventName"/> (default: Loaded).</summary>
public class EventTrigger : TriggerBase
{
    private Delegate _handler;
    private EventInfo _event;

    public EventTrigger()
    {
    }

    public EventTrigger(string eventName) => EventName = eventName;

    /// <summary>
    /// This is a plain property here, where the library has a dependency property, so it cannot be
    /// bound, and a change after attaching leaves the handler on the old event.
    /// </summary>
    public string EventName { get; set; } = "Loaded";

    protected override void OnAttached()
    {
        _event = AssociatedObject.GetType().GetEvent(EventName)
            ?? throw new ArgumentException($"{AssociatedObject.GetType()} has no event {EventName}.");
        var invoke = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!;
        _handler = Delegate.CreateDelegate(_event.EventHandlerType!, this, invoke);
        _event.AddEventHandler(AssociatedObject, _handler);
    }

    protected override void OnDetaching()
    {
        _event?.RemoveEventHandler(AssociatedObject, _handler);
    }

    private void OnEvent(object sender, EventArgs eventArgs) => InvokeActions(eventArgs);
}

/// <summary>The attached Behaviors and Triggers collections of an element.</summary>
public static class Interaction
{
    private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
        "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

    private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
        "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

    public static BehaviorCollection GetBehaviors(DependencyObject obj) => GetCollection<BehaviorCollection>(obj, BehaviorsProperty);

    public static TriggerCollection GetTriggers(DependencyObject obj) => GetCollection<TriggerCollection>(obj, TriggersProperty);

    private static T GetCollection<T>(DependencyObject obj, DependencyProperty property) where T : IAttachedObject, new()
    {
        if (obj.GetValue(property) is not T collection)
        {
            collection = new T();
            obj.SetValue(property, collection);
            collection.Attach(obj);
        }

        return collection;
    }
}
