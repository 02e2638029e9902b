// Stand-in for Prism's container abstraction (Prism.Ioc), Prism.Container.Extensions' RegisterServices and Prism.DryIoc's container extension.
using DryIoc;
using Microsoft.Extensions.DependencyInjection;
using Prism.Mvvm;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        object Resolve(Type type, string name);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);

        IContainerRegistry RegisterSingleton(Type from, Type to);

        IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod);

        IContainerRegistry Register(Type from, Type to);

        IContainerRegistry Register(Type from, Type to, string name);

        IContainerRegistry Register(Type type, Func<IContainerProvider, object> factoryMethod);

        bool IsRegistered(Type type);
    }

    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
        void FinalizeExtension();
    }

    public interface IContainerExtension<out TContainer> : IContainerExtension
    {
        TContainer Instance { get; }
    }

    /// <summary>Holds the application's container.</summary>
    public static class ContainerLocator
    {
        private static Lazy<IContainerExtension> s_current;

        public static IContainerExtension Current => s_current?.Value;

        public static IContainerProvider Container => Current;

        public static void SetContainerExtension(Func<IContainerExtension> factory) => s_current = new Lazy<IContainerExtension>(factory);
    }

    public static class IContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));

        public static T Resolve<T>(this IContainerProvider provider, string name) => (T)provider.Resolve(typeof(T), name);
    }

    public static class IContainerRegistryExtensions
    {
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom =>
            registry.Register(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry, string name) where TTo : TFrom =>
            registry.Register(typeof(TFrom), typeof(TTo), name);

        public static IContainerRegistry Register<T>(this IContainerRegistry registry) => registry.Register(typeof(T), typeof(T));

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom =>
            registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry) =>
            registry.RegisterSingleton(typeof(T), typeof(T));

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry, Func<IContainerProvider, T> factoryMethod) =>
            registry.RegisterSingleton(typeof(T), provider => factoryMethod(provider));

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance) =>
            registry.RegisterInstance(typeof(T), instance);

        public static bool IsRegistered<T>(this IContainerRegistry registry) => registry.IsRegistered(typeof(T));

        /// <summary>Registers a view for navigation under <paramref name="name"/> (default: the view's class name).</summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) =>
            registry.Register(typeof(object), typeof(TView), name ?? typeof(TView).Name);

        /// <summary>Registers a view for navigation together with its view model.</summary>
        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name = null)
        {
            ViewModelLocationProvider.Register(typeof(TView).ToString(), typeof(TViewModel));
            registry.RegisterForNavigation<TView>(name);
        }

        /// <summary>Registers a dialog view and its view model under <paramref name="name"/> (default: the view's class name).</summary>
        public static void RegisterDialog<TView, TViewModel>(this IContainerRegistry registry, string name = null) where TViewModel : Prism.Services.Dialogs.IDialogAware =>
            registry.RegisterForNavigation<TView, TViewModel>(name);

        /// <summary>Sets the window class that hosts dialogs.</summary>
        public static void RegisterDialogWindow<TWindow>(this IContainerRegistry registry) where TWindow : Prism.Services.Dialogs.IDialogWindow =>
            registry.Register(typeof(Prism.Services.Dialogs.IDialogWindow), typeof(TWindow));

        /// <summary>Adds the registrations of a Microsoft.Extensions.DependencyInjection service collection.</summary>
        public static IContainerRegistry RegisterServices(this IContainerRegistry registry, Action<IServiceCollection> registerServices)
        {
            var services = new ServiceCollection();
            registerServices(services);
            var container = ((IContainerExtension<IContainer>)registry).Instance;
            foreach (var descriptor in services)
            {
                var reuse = descriptor.Lifetime switch
                {
                    ServiceLifetime.Singleton => Reuse.Singleton,
                    ServiceLifetime.Scoped => Reuse.Scoped,
                    _ => Reuse.Transient
                };
                var key = descriptor.ServiceKey;
                if (descriptor.IsKeyedService)
                {
                    if (descriptor.KeyedImplementationInstance != null)
                        container.RegisterInstance(descriptor.ServiceType, descriptor.KeyedImplementationInstance, key);
                    else if (descriptor.KeyedImplementationFactory != null)
                        container.RegisterDelegate(descriptor.ServiceType, r => descriptor.KeyedImplementationFactory(r, key), reuse, key);
                    else
                        container.Register(descriptor.ServiceType, descriptor.KeyedImplementationType, reuse, key);
                }
                else if (descriptor.ImplementationInstance != null)
                    container.RegisterInstance(descriptor.ServiceType, descriptor.ImplementationInstance);
                else if (descriptor.ImplementationFactory != null)
                    container.RegisterDelegate(descriptor.ServiceType, r => descriptor.ImplementationFactory(r), reuse);
                else
                    container.Register(descriptor.ServiceType, descriptor.ImplementationType, reuse);
            }

            return registry;
        }
    }
}

namespace Prism.DryIoc
{
    using Prism.Ioc;

    /// <summary>Prism's container abstraction over the DryIoc container.</summary>
    public class DryIocContainerExtension : IContainerExtension<IContainer>
    {
        /// <summary>
        /// This uses DryIoc's default rules, unlike Prism.DryIoc, whose rules resolve unregistered
        /// concrete types and pick the last of several registrations for a service. Here such types
        /// fail to resolve, and a duplicate default registration makes Resolve throw.
        /// </summary>
        public DryIocContainerExtension() : this(new Container())
        {
        }

        public DryIocContainerExtension(IContainer container)
        {
            Instance = container;
            Instance.RegisterInstance(typeof(IContainerExtension), this);
            Instance.RegisterInstance(typeof(IContainerProvider), this);
            Instance.RegisterInstance(typeof(IContainerRegistry), this);
        }

        public IContainer Instance { get; }

        public void FinalizeExtension()
        {
        }

        /// <summary>
        /// Errors pass straight from DryIoc here, where Prism wraps them in a
        /// ContainerResolutionException.
        /// </summary>
        public object Resolve(Type type) => Instance.Resolve(type);

        public object Resolve(Type type, string name) => Instance.Resolve(type, name);

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.Register(from, to, Reuse.Singleton);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod)
        {
            Instance.RegisterDelegate(type, _ => factoryMethod(this), Reuse.Singleton);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.Register(from, to);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            Instance.Register(from, to, Reuse.Transient, name);
            return this;
        }

        public IContainerRegistry Register(Type type, Func<IContainerProvider, object> factoryMethod)
        {
            Instance.RegisterDelegate(type, _ => factoryMethod(this));
            return this;
        }

        public bool IsRegistered(Type type) => Instance.IsRegistered(type);
    }
}
