using System.Reflection;
using System.Security;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Data.Extensions;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Data;
using PelvaZo.Tests.Services;
using PelvaZo.Tray.Interfaces;
using Prism.DryIoc;
using WindowsFirewallControl;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The services as PrismApplication and App.RegisterTypes register them (each class the single instance of the interface
/// of its own name), on the test's connection, with a database pass phrase, the back end pointed at
/// this machine, where nothing answers, and the Windows firewall (COM, not here) answering its
/// defaults. Types that need WPF to load are left out.
/// </summary>
internal static class AppContainer
{
    public static DryIocContainerExtension Create(ConnectedValreTec valreTec, IUnsubscriptionService unsubscription)
    {
        var container = new DryIocContainerExtension();
        container.RegisterInstance<ILoggerFactory>(NullLoggerFactory.Instance);
        container.RegisterInstance<IValreTec>(valreTec);
        container.RegisterInstance(unsubscription);
        container.RegisterInstance<IEnvironmentService>(new ThisMachine());
        container.RegisterInstance(Fake.Of<IWFCService>((_, _) => null));
        container.RegisterInstance<Func<int, SecureString>>(_ => DatabaseTests.Secure("advisor pass phrase"));
        container.RegisterSingleton<IEventAggregator, EventAggregator>();
        container.RegisterSingleton<IRegionManager, RegionManager>();
        container.RegisterSingleton<IDialogService, DialogService>();
        container.RegisterDbServices();
        var assemblies = new[] { typeof(ApplicationExtensions).Assembly, typeof(IValreTec).Assembly, typeof(OSFacilities).Assembly, typeof(ITrayService).Assembly };
        foreach (var type in assemblies.SelectMany(Loadable).Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
        {
            var serviceInterface = type.GetInterfaces().FirstOrDefault(i => i.Name.Equals("I" + type.Name, StringComparison.OrdinalIgnoreCase));
            if (serviceInterface != null && !container.IsRegistered(serviceInterface))
            {
                container.RegisterSingleton(serviceInterface, type);
            }
        }

        valreTec.Register(container.Resolve<ICymeTro>());
        return container;
    }

    private static IEnumerable<Type> Loadable(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
            return ex.Types.Where(type => type != null)!;
        }
    }

    private sealed class ThisMachine : ProductionEnvironmentService, IEnvironmentService
    {
        string IEnvironmentService.HolocronGraphQLURL => "http://localhost:9/graphql";
    }
}
