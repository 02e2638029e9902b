// Stand-in for Prism.DryIoc's PrismApplication: the WPF Application base that builds the container and the shell.
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace Prism.DryIoc;

/// <summary>
/// On startup: makes the container, registers Prism's own services, calls RegisterTypes, then
/// CreateShell (the shell gets the region manager and becomes the MainWindow), then OnInitialized,
/// which shows the shell unless overridden.
/// </summary>
public abstract class PrismApplication : Application
{
    private IContainerExtension _containerExtension;

    public IContainerProvider Container => _containerExtension;

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        ViewModelLocationProvider.SetDefaultViewModelFactory((_, type) => Container.Resolve(type));
        Initialize();
        OnInitialized();
    }

    protected virtual void Initialize()
    {
        ContainerLocator.SetContainerExtension(CreateContainerExtension);
        _containerExtension = ContainerLocator.Current;
        RegisterRequiredTypes(_containerExtension);
        RegisterTypes(_containerExtension);
        _containerExtension.FinalizeExtension();

        var shell = CreateShell();
        if (shell != null)
        {
            WpfViewHelper.AutowireViewModel(shell);
            RegionManager.SetRegionManager(shell, _containerExtension.Resolve<IRegionManager>());
            RegionManager.UpdateRegions();
            InitializeShell(shell);
        }
    }

    protected virtual IContainerExtension CreateContainerExtension() => new DryIocContainerExtension();

    protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<IEventAggregator, EventAggregator>();
        containerRegistry.RegisterSingleton<IRegionManager, RegionManager>();
        containerRegistry.RegisterSingleton<IDialogService, DialogService>();
        containerRegistry.RegisterDialogWindow<DialogWindow>();
    }

    protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

    protected abstract Window CreateShell();

    protected virtual void InitializeShell(Window shell) => MainWindow = shell;

    protected virtual void OnInitialized() => MainWindow?.Show();
}
