// Stand-in for the COM boundary of the protection service: hands a controller out through its COM interfaces.
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Draberia.ProtectionService;

/// <summary>
/// Implements a controller's COM interface by forwarding each call, by member name, to the
/// controller object behind it.
/// </summary>
public class ComStandIn : DispatchProxy
{
    internal ControllerBase Target { get; private set; }

    public static T Create<T>(ControllerBase target) where T : class => (T)Create(typeof(T), target);

    public static object Create(Type comInterface, ControllerBase target)
    {
        object proxy = Create(comInterface, typeof(ComStandIn));
        ((ComStandIn)proxy).Target = target;
        return proxy;
    }

    protected override object Invoke(MethodInfo method, object[] args) => Target.Call(method, args ?? []);
}

/// <summary>
/// A controller of the service. Members are looked up by name; event subscriptions are kept per
/// event name; a property without a member of its own keeps the value last set.
/// </summary>
public abstract class ControllerBase
{
    public const int E_NOTIMPL = unchecked((int)0x80004001);
    public const int RPC_E_DISCONNECTED = unchecked((int)0x80010108);

    private readonly Dictionary<string, Delegate> _handlers = new();
    private readonly Dictionary<string, object> _properties = new();
    protected readonly object Sync = new();
    private object _proxy;

    protected ControllerBase(ValreTecControllerStandIn service)
    {
        Service = service;
    }

    /// <summary>The service this controller belongs to (null for the service's root controller).</summary>
    protected ValreTecControllerStandIn Service { get; }

    /// <summary>The COM interface through which clients reach this controller.</summary>
    protected abstract Type ComInterface { get; }

    /// <summary>The controller as its clients see it, one object for the service's lifetime.</summary>
    public object Proxy
    {
        get
        {
            lock (Sync)
            {
                return _proxy ??= ComStandIn.Create(ComInterface, this);
            }
        }
    }

    internal object Call(MethodInfo method, object[] args)
    {
        string name = method.Name;
        if ((Service ?? (ControllerBase)this) is ValreTecControllerStandIn { IsStopped: true })
        {
            throw new COMException("The protection service has stopped.", RPC_E_DISCONNECTED);
        }

        if (args.Length == 1 && args[0] is Delegate handler && (name.StartsWith("add_") || name.StartsWith("remove_")))
        {
            string eventName = name[(name.IndexOf('_') + 1)..];
            lock (_handlers)
            {
                _handlers.TryGetValue(eventName, out var current);
                _handlers[eventName] = name[0] == 'a' ? Delegate.Combine(current, handler) : Delegate.Remove(current, handler);
            }
            return null;
        }

        MethodInfo impl = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == name && m.DeclaringType != typeof(object) && m.DeclaringType != typeof(ControllerBase)
                && m.GetParameters().Length == args.Length);
        if (impl != null)
        {
            try
            {
                return impl.Invoke(this, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Throw(ex.InnerException);
            }
        }

        // An indexed property keeps one value per index.
        bool setter = name.StartsWith("set_") && args.Length >= 1;
        if (setter || (name.StartsWith("get_") && method.ReturnType != typeof(void)))
        {
            string key = string.Join(",", [name[4..], .. args.Take(setter ? args.Length - 1 : args.Length)]);
            if (setter)
            {
                PropertySetting(key, args[^1]);
            }

            lock (_properties)
            {
                if (!setter)
                {
                    return _properties.TryGetValue(key, out var value) || !method.ReturnType.IsValueType ? value
                        : Activator.CreateInstance(method.ReturnType);
                }

                _properties[key] = args[^1];
            }

            PropertySet(key, args[^1]);
            return null;
        }

        throw new COMException($"{method.DeclaringType?.Name}.{name} is not implemented by the service.", E_NOTIMPL);
    }

    /// <summary>Called before a client sets a property that the controller keeps by name; throws to refuse the write.</summary>
    protected virtual void PropertySetting(string name, object value)
    {
    }

    /// <summary>Called after a client set a property that the controller keeps by name.</summary>
    protected virtual void PropertySet(string name, object value)
    {
    }

    /// <summary>Reads a property kept by name, as a caller reading it through the interface would.</summary>
    protected internal T Get<T>(string property, T defaultValue = default)
    {
        lock (_properties)
        {
            return _properties.TryGetValue(property, out var value) ? (T)value : defaultValue;
        }
    }

    protected internal void Set(string property, object value)
    {
        lock (_properties)
        {
            _properties[property] = value;
        }
    }

    /// <summary>
    /// Whether a premium layer may start: unless the licence entitles the install to it, the start
    /// is refused and the layer reports that it stays off and that enabling it failed.
    /// </summary>
    protected bool StartEntitled(string stateEvent, object offState, string statusEvent, object failedStatus)
    {
        if (Service.IsPremiumEntitled)
        {
            return true;
        }

        Raise(stateEvent, offState);
        Raise(statusEvent, failedStatus);
        return false;
    }

    /// <summary>Calls every handler subscribed to the event, in order of subscription.</summary>
    protected void Raise(string eventName, params object[] args)
    {
        Delegate handlers;
        lock (_handlers)
        {
            _handlers.TryGetValue(eventName, out handlers);
        }

        if (handlers == null)
        {
            return;
        }

        foreach (var handler in handlers.GetInvocationList())
        {
            try
            {
                handler.DynamicInvoke(args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Throw(ex.InnerException);
            }
        }
    }
}

/// <summary>
/// Items kept by the service under an id it gives out (exclusions, protected apps, ...).
/// </summary>
public class ItemStore
{
    private readonly Dictionary<string, object[]> _items = new();
    private readonly List<string> _order = new();

    public string Add(params object[] fields)
    {
        lock (_items)
        {
            string id = Guid.NewGuid().ToString("B").ToUpperInvariant();
            _items[id] = fields;
            _order.Add(id);
            return id;
        }
    }

    public string[] Ids()
    {
        lock (_items)
        {
            return _order.ToArray();
        }
    }

    /// <summary>An unknown id fails as the service does, with E_INVALIDARG.</summary>
    public object[] Get(string id)
    {
        lock (_items)
        {
            return _items.TryGetValue(id ?? string.Empty, out var fields)
                ? fields
                : throw new ArgumentException($"No item with id {id}.", nameof(id));
        }
    }

    public void Update(string id, params object[] fields)
    {
        lock (_items)
        {
            Get(id);
            _items[id] = fields;
        }
    }

    public bool Remove(string id)
    {
        lock (_items)
        {
            _order.Remove(id ?? string.Empty);
            return _items.Remove(id ?? string.Empty);
        }
    }

    public void Clear()
    {
        lock (_items)
        {
            _items.Clear();
            _order.Clear();
        }
    }
}
