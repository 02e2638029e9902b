// Stand-in for the DryIoc container (not served by any registry): registration, Resolve, scopes and Use.
using System.Collections;
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;

namespace DryIoc;

/// <summary>Resolves services.</summary>
public interface IResolver : IServiceProvider
{
    object Resolve(Type serviceType, object serviceKey = null, bool throwIfUnresolved = true);

    IEnumerable<object> ResolveMany(Type serviceType);
}

/// <summary>A resolver bound to a scope (the container itself is the root context).</summary>
public interface IResolverContext : IResolver, IDisposable
{
    IResolverContext OpenScope();

    /// <summary>Puts an instance into this context: it is returned for its service type from now on.</summary>
    void Use(Type serviceType, object instance);
}

/// <summary>Registers services.</summary>
public interface IRegistrator
{
    void Register(Type serviceType, Type implementationType, IReuse reuse = null, object serviceKey = null);

    void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse = null, object serviceKey = null);

    void RegisterInstance(Type serviceType, object instance, object serviceKey = null);

    bool IsRegistered(Type serviceType, object serviceKey = null);
}

public interface IContainer : IRegistrator, IResolverContext
{
}

/// <summary>How long a created instance is kept.</summary>
public interface IReuse
{
}

public static class Reuse
{
    public static readonly IReuse Transient = new ReuseKind();
    public static readonly IReuse Singleton = new ReuseKind();
    public static readonly IReuse Scoped = new ReuseKind();

    private sealed class ReuseKind : IReuse
    {
    }
}

/// <summary>Thrown when a service can't be resolved.</summary>
public class ContainerException : InvalidOperationException
{
    public ContainerException(string message) : base(message)
    {
    }
}

public static class ResolverExtensions
{
    public static T Resolve<T>(this IResolver resolver) => (T)resolver.Resolve(typeof(T));

    public static T Resolve<T>(this IResolver resolver, object serviceKey) => (T)resolver.Resolve(typeof(T), serviceKey);

    public static void Use<T>(this IResolverContext context, T instance) => context.Use(typeof(T), instance);
}

/// <summary>
/// The container: the last registration of a service wins, unregistered concrete classes are
/// built on demand, Func&lt;T&gt;, Lazy&lt;T&gt; and IEnumerable&lt;T&gt; resolve without registration.
/// Constructors are chosen and called by Microsoft.Extensions.DependencyInjection's ActivatorUtilities.
/// </summary>
public class Container : IContainer
{
    private readonly ConcurrentDictionary<(Type, object), List<Registration>> _registrations;
    private readonly Container _root;
    private readonly Container _parent;
    private readonly ConcurrentDictionary<(Type, object), object> _used = new();
    private readonly ConcurrentDictionary<Registration, object> _instances = new();
    private readonly List<IDisposable> _disposables = new();

    public Container()
    {
        _registrations = new();
        _root = this;
    }

    private Container(Container parent)
    {
        _registrations = parent._registrations;
        _root = parent._root;
        _parent = parent;
    }

    private sealed class Registration
    {
        public Type ImplementationType;
        public Func<IResolverContext, object> Factory;
        public IReuse Reuse;
    }

    public void Register(Type serviceType, Type implementationType, IReuse reuse = null, object serviceKey = null) =>
        Add(serviceType, serviceKey, new Registration { ImplementationType = implementationType, Reuse = reuse ?? DryIoc.Reuse.Transient });

    public void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse = null, object serviceKey = null) =>
        Add(serviceType, serviceKey, new Registration { Factory = factory, Reuse = reuse ?? DryIoc.Reuse.Transient });

    public void RegisterInstance(Type serviceType, object instance, object serviceKey = null) =>
        Add(serviceType, serviceKey, new Registration { Factory = _ => instance, Reuse = DryIoc.Reuse.Transient });

    public bool IsRegistered(Type serviceType, object serviceKey = null) =>
        _registrations.TryGetValue((serviceType, serviceKey), out var list) && list.Count > 0;

    private void Add(Type serviceType, object serviceKey, Registration registration)
    {
        var list = _registrations.GetOrAdd((serviceType, serviceKey), _ => new List<Registration>());
        lock (list)
        {
            list.Add(registration);
        }
    }

    public IResolverContext OpenScope() => new Container(this);

    public void Use(Type serviceType, object instance) => _used[(serviceType, null)] = instance;

    public object GetService(Type serviceType) => Resolve(serviceType, null, false);

    public object Resolve(Type serviceType, object serviceKey = null, bool throwIfUnresolved = true)
    {
        if (TryResolve(serviceType, serviceKey, out var instance))
        {
            return instance;
        }

        return throwIfUnresolved
            ? throw new ContainerException($"Unable to resolve {serviceType}{(serviceKey == null ? "" : $" with key '{serviceKey}'")}.")
            : null;
    }

    public IEnumerable<object> ResolveMany(Type serviceType) =>
        FindAll(serviceType, null).Select(r => Create(r.Registration, r.ServiceType)).ToList();

    private bool TryResolve(Type serviceType, object serviceKey, out object instance)
    {
        for (var context = this; context != null; context = context._parent)
        {
            if (context._used.TryGetValue((serviceType, serviceKey), out instance))
            {
                return true;
            }
        }

        // The last registration wins. DryIoc instead throws a ContainerException when a service
        // with several default registrations is resolved as a single instance.
        var found = FindAll(serviceType, serviceKey).LastOrDefault();
        if (found.Registration != null)
        {
            instance = Create(found.Registration, found.ServiceType);
            return true;
        }

        instance = null;
        if (serviceKey != null)
        {
            return false;
        }

        if (IsSelf(serviceType))
        {
            instance = this;
            return true;
        }

        if (serviceType == typeof(IServiceProviderIsService))
        {
            instance = new IsServiceCheck(this);
            return true;
        }

        if (serviceType.IsGenericType)
        {
            var definition = serviceType.GetGenericTypeDefinition();
            var argument = serviceType.GetGenericArguments()[0];
            if (definition == typeof(IEnumerable<>))
            {
                var items = ResolveMany(argument).ToList();
                var array = Array.CreateInstance(argument, items.Count);
                ((IList)items).CopyTo(array, 0);
                instance = array;
                return true;
            }

            if (definition == typeof(Func<>) || definition == typeof(Lazy<>))
            {
                var method = typeof(Container).GetMethod(definition == typeof(Func<>) ? nameof(MakeFunc) : nameof(MakeLazy),
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.MakeGenericMethod(argument);
                instance = method.Invoke(this, null);
                return true;
            }
        }

        // Unregistered concrete classes are built here. DryIoc by default throws for them unless
        // its rules enable concrete-type resolution.
        if (IsBuildable(serviceType))
        {
            instance = ActivatorUtilities.CreateInstance(this, serviceType);
            return true;
        }

        return false;
    }

    private static bool IsSelf(Type type) =>
        type == typeof(Container) || type == typeof(IContainer) || type == typeof(IResolverContext)
        || type == typeof(IResolver) || type == typeof(IRegistrator) || type == typeof(IServiceProvider);

    private bool IsUsed(Type type)
    {
        for (var context = this; context != null; context = context._parent)
        {
            if (context._used.ContainsKey((type, null)))
            {
                return true;
            }
        }

        return false;
    }

    private Func<T> MakeFunc<T>() => () => (T)Resolve(typeof(T));

    private Lazy<T> MakeLazy<T>() => new(() => (T)Resolve(typeof(T)));

    private static bool IsBuildable(Type type) =>
        type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string)
        && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructors().Length > 0;

    private IEnumerable<(Registration Registration, Type ServiceType)> FindAll(Type serviceType, object serviceKey)
    {
        var result = new List<(Registration, Type)>();
        if (serviceType.IsGenericType && !serviceType.IsGenericTypeDefinition
            && _registrations.TryGetValue((serviceType.GetGenericTypeDefinition(), serviceKey), out var open))
        {
            lock (open)
            {
                result.AddRange(open.Select(r => (r, serviceType)));
            }
        }

        if (_registrations.TryGetValue((serviceType, serviceKey), out var list))
        {
            lock (list)
            {
                result.AddRange(list.Select(r => (r, serviceType)));
            }
        }

        return result;
    }

    private object Create(Registration registration, Type serviceType)
    {
        if (registration.Reuse == DryIoc.Reuse.Transient)
        {
            return Build(registration, serviceType, this);
        }

        // Singletons live in the root; scoped instances in the scope that asks (the root without a scope).
        var owner = registration.Reuse == DryIoc.Reuse.Singleton ? _root : this;
        if (owner._instances.TryGetValue(registration, out var existing))
        {
            return existing;
        }

        lock (registration)
        {
            if (!owner._instances.TryGetValue(registration, out existing))
            {
                existing = Build(registration, serviceType, owner);
                owner._instances[registration] = existing;
                if (existing is IDisposable disposable)
                {
                    lock (owner._disposables)
                    {
                        owner._disposables.Add(disposable);
                    }
                }
            }

            return existing;
        }
    }

    private static object Build(Registration registration, Type serviceType, Container context)
    {
        if (registration.Factory != null)
        {
            return registration.Factory(context);
        }

        var type = registration.ImplementationType;
        if (type.IsGenericTypeDefinition)
        {
            type = type.MakeGenericType(serviceType.GetGenericArguments());
        }

        return ActivatorUtilities.CreateInstance(context, type);
    }

    public void Dispose()
    {
        List<IDisposable> disposables;
        lock (_disposables)
        {
            disposables = _disposables.AsEnumerable().Reverse().ToList();
            _disposables.Clear();
        }

        _instances.Clear();
        _used.Clear();
        foreach (var disposable in disposables)
        {
            disposable.Dispose();
        }
    }

    /// <summary>Tells ActivatorUtilities which constructor arguments this container can supply.</summary>
    private sealed class IsServiceCheck(Container container) : IServiceProviderIsService
    {
        public bool IsService(Type serviceType) =>
            container.IsUsed(serviceType) || container.FindAll(serviceType, null).Any() || IsSelf(serviceType)
            || (serviceType.IsGenericType && serviceType.GetGenericTypeDefinition() is var d
                && (d == typeof(IEnumerable<>) || d == typeof(Func<>) || d == typeof(Lazy<>)))
            || IsBuildable(serviceType);
    }
}
