/*
 * Gives the rest of the application one entry point for controlling the main window and the tray
 * window. Main-window open, close and quit are not carried out here: they are published as
 * event-aggregator requests. The proxy learns the outcome through the opened and closed events it
 * subscribes to in Configure, mirroring them into IsMainWindowOpen and its own events. The tray
 * window is created directly on the UI dispatcher and guarded by _canCreateTrayWindow, so a
 * request while one is open is ignored; OnViewClosing tears down its regions and re-arms that
 * flag.
 */
namespace PelvaZo.Services;

using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Core.Enums;
using Core.Interfaces;
using Models;
using PelvaZo.Events;
using DryIoc;
using Prism.Events;
using Prism.Regions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Events;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

using Views.Tray;

using UserControl = System.Windows.Controls.UserControl;
using IContainer = DryIoc.IContainer;

public class ApplicationProxy : IApplicationProxy
{
    /// <summary>
    /// Heights applied by SetTrayMenuCustomHeight; when neither the customization case nor the
    /// license case matches, the view keeps its own height.
    /// </summary>
    private const int VPN_ONLY_HEIGHT = 400;
    private const int RTP_ONLY_HEIGHT = 490;

    private readonly IContainer _container;
    private readonly IEventAggregator _eventAggregator;
    private readonly IRegionManager _regionManager;
    private readonly ICustomizationService _customizationService;
    private readonly ILicenseService _licenseService;
    private readonly ILogger<ApplicationProxy> _logger;

    /// <summary>
    /// Cleared while a tray window is being created and set again only when that window closes or
    /// its setup throws, so requests in between are dropped.
    /// </summary>
    private bool _canCreateTrayWindow = true;

    public ApplicationProxy(
        IEventAggregator eventAggregator,
        IContainer container,
        IRegionManager regionManager,
        ICustomizationService customizationService,
        ILicenseService licenseService,
        ILoggerFactory loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _container = container;
        _regionManager = regionManager;
        _customizationService = customizationService;
        _licenseService = licenseService;
        _logger = loggerFactory.CreateLogger<ApplicationProxy>();
    }

    public event Action? MainWindowOpened;

    public event Action? MainWindowClosed;

    public bool IsMainWindowOpen { get; private set; }

    public bool IsModernTrayWindowOpen { get; private set; }

    /// <summary>
    /// Must run before IsMainWindowOpen and the MainWindowOpened/MainWindowClosed events reflect
    /// anything, since these subscriptions are what drive them.
    /// </summary>
    public void Configure()
    {
        _eventAggregator.GetEvent<MainWindowOpened>().Subscribe(report => WhenMainWindowOpened(report));
        _eventAggregator.GetEvent<MainWindowClosed>().Subscribe(() => WhenMainWindowClosed());

        _logger.LogInformation("ApplicationProxy configured.");
    }

    public void Open(OpenReason reason, Dictionary<string, object>? navigationParameters = null)
    {
        // A null or empty dictionary produces null parameters rather than an empty
        // NavigationParameters; otherwise the entries are copied one by one into Prism's parameter
        // type.
        NavigationParameters? parameters = null;
        if (navigationParameters?.Count > 0)
        {
            parameters = new NavigationParameters();
            foreach (var (key, value) in navigationParameters)
            {
                parameters.Add(key, value);
            }
        }

        // Only a request is published; IsMainWindowOpen changes later, when the MainWindowOpened
        // event arrives.
        _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(new MainWindowNavigationPayload
        {
            OpenReason = reason,
            NavigationParameters = parameters
        });
    }

    public void Close(CloseReason reason)
    {
        _eventAggregator.GetEvent<MainWindowCloseRequested>().Publish(reason);
    }

    public void Quit(ExitCodes exitCode)
    {
        _eventAggregator.GetEvent<ExitUIRequested>().Publish(exitCode);
    }

    public void ShowTrayWindow(uint notificationIconId, nint notificationIconHandle, Point cursorPosition)
    {
        // The work is queued on the UI thread at Background priority, so the flag check and the
        // window creation run on that thread after any higher-priority work.
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, () =>
        {
            if (!_canCreateTrayWindow)
            {
                return;
            }

            _canCreateTrayWindow = false;

            var trayMenu = _container.Resolve<ModernTrayView>();
            try
            {
                // Attaching the shared region manager lets the tray view's regions register with
                // it; the navigation requests below and the teardown in OnViewClosing rely on
                // this.
                RegionManager.SetRegionManager(trayMenu, _regionManager);
                SetTrayMenuCustomHeight(trayMenu);
                // The icon id, icon handle and cursor position reach the view as a tuple stored in
                // Tag.
                trayMenu.Tag = (notificationIconId, notificationIconHandle, cursorPosition);
                trayMenu.Closing += OnViewClosing;

                trayMenu.Show();
                trayMenu.Activate();
                NotifyModernTrayWindowState(true);

                // Navigation into the two tray regions is requested only after the window has been
                // shown.
                _regionManager.RequestNavigate(Core.RegionNames.ModernTrayActionsRegion, nameof(ModernTrayActionsView));
                _regionManager.RequestNavigate(Core.RegionNames.ModernTrayInfoRegion, nameof(ModernTrayInfoView));
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to create tray window");
                if (trayMenu is not null && trayMenu.IsVisible)
                {
                    trayMenu.Close();
                }

                // Re-arming the flag lets a later request try again after a failed setup.
                _canCreateTrayWindow = true;
            }
        });
    }

    private void OnViewClosing(object? sender, CancelEventArgs e)
    {
        if (sender is not ModernTrayView view)
        {
            return;
        }

        // The handler detaches itself first, so each window runs this teardown once.
        view.Closing -= OnViewClosing;
        try
        {
            NotifyModernTrayWindowState(false);

            var trayRegionManager = RegionManager.GetRegionManager(view);
            if (trayRegionManager is null)
            {
                return;
            }

            var trayRegionNames = new[]
            {
                Core.RegionNames.ModernTrayActionsRegion,
                Core.RegionNames.ModernTrayInfoRegion
            }.Where(name => trayRegionManager.Regions.ContainsRegionWithName(name));

            foreach (var regionName in trayRegionNames)
            {
                var region = trayRegionManager.Regions[regionName];
                // ToList takes a copy of the active views because Deactivate changes the
                // collection during the loop.
                foreach (UserControl activeView in region.ActiveViews.ToList())
                {
                    if (activeView is null)
                    {
                        continue;
                    }

                    // Each sub-view's model gets OnNavigatedFrom with a null context before its
                    // DataContext and Content are cleared and the view is deactivated.
                    if (activeView.DataContext is INavigationAware traySubViewModel)
                    {
                        traySubViewModel.OnNavigatedFrom(null);
                    }

                    activeView.DataContext = null;
                    activeView.Content = null;
                    region.Deactivate(activeView);
                }

                // Removing the regions from the manager frees their names for the next tray
                // window, which registers regions under the same names.
                region.RemoveAll();
                trayRegionManager.Regions.Remove(region.Name);
            }

            if (view.DataContext is INavigationAware trayViewModel)
            {
                trayViewModel.OnNavigatedFrom(null);
            }
        }
        finally
        {
            // Because the flag is reset in finally, a new tray window is still allowed after a
            // throw during teardown or an early return when no region manager is attached.
            _canCreateTrayWindow = true;
        }
    }

    private void NotifyModernTrayWindowState(bool isOpen)
    {
        // The property is set before publishing, so subscribers that read IsModernTrayWindowOpen
        // see the new state.
        IsModernTrayWindowOpen = isOpen;

        if (isOpen)
        {
            _eventAggregator.GetEvent<ModernTrayMenuOpened>().Publish();
        }
        else
        {
            _eventAggregator.GetEvent<ModernTrayMenuClosed>().Publish();
        }
    }

    private void SetTrayMenuCustomHeight(ModernTrayView view)
    {
        var customizationServiceContext = _customizationService.GetCustomizations(CustomizableModule.TrayIconContextMenu);
        if (customizationServiceContext.Contains(CustomizationType.OnlyShowActionsAndHelp))
        {
            view.Height = RTP_ONLY_HEIGHT;
        }
        // This check runs second and therefore wins. With OnlyShowActionsAndHelp set and a
        // VPN-only license without the monitor-only customization, the height ends at 400, not
        // 490.
        if (!customizationServiceContext.Contains(CustomizationType.VpnLicenseTypeIsMonitorOnly) && _licenseService.IsVpnOnly)
        {
            view.Height = VPN_ONLY_HEIGHT;
        }
    }

    private void WhenMainWindowOpened(IMainWindowNavigationPayload? payload)
    {
        IsMainWindowOpen = true;
        MainWindowOpened?.Invoke();
    }

    private void WhenMainWindowClosed()
    {
        IsMainWindowOpen = false;
        MainWindowClosed?.Invoke();
    }
}
